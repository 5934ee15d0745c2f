/// <summary>
/// Plain behaviour base of the game's components; everything comes from RalroRoBehaviour.
/// </summary>
public class BaseBehaviour : RalroRoBehaviour
{
}
