// Stand-in for the Facebook SDK: Facebook.Unity.IResult, the base of the SDK's call results that the game's copies
// of the SDK's result types extend.
namespace Facebook.Unity
{
    public interface IResult
    {
    }
}
