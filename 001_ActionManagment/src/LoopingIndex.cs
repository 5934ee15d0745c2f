public struct LoopingIndex
{
}
