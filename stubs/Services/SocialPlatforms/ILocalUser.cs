// Stand-in for the Unity engine's social API: UnityEngine.SocialPlatforms.ILocalUser, the player on this device.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
        bool underage { get; }
    }
}
