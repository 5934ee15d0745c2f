// Stand-in for the Unity engine's social API: UnityEngine.SocialPlatforms.Impl.LocalUser, the game center's player
// on this device (Google Play Games on the phone). Signing in always succeeds, as this machine's user.
using System;

namespace UnityEngine.SocialPlatforms.Impl
{
    public class LocalUser : ILocalUser
    {
        public string userName => Environment.UserName;
        public string id => "local:" + Environment.UserName;
        public bool authenticated { get; private set; }
        public bool underage => false;

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            Debug.Log("[Game center] signed in as " + userName);
            callback(true);
        }
    }
}
