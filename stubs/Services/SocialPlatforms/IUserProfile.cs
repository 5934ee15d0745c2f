// Stand-in for the Unity engine's social API: UnityEngine.SocialPlatforms.IUserProfile, a player of the game center.
namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
    }
}
