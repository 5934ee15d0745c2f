// Stand-in for the Unity engine: UnityEngine.AnimationClip, a blank placeholder that holds its name, length, wrap
// mode and events.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public AnimationClip()
        {
            name = string.Empty;
        }

        /// <summary>In seconds.</summary>
        public float length { get; set; }
        public float frameRate { get; set; } = 60f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; } = true;
        public AnimationEvent[] events { get; set; } = new AnimationEvent[0];
    }
}
