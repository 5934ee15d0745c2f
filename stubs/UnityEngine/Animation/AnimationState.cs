// Stand-in for the Unity engine: UnityEngine.AnimationState, one clip's playback in an Animation: its time, speed and
// whether it plays.
namespace UnityEngine
{
    public class AnimationState
    {
        internal AnimationState(string name, AnimationClip clip)
        {
            this.name = name;
            this.clip = clip;
        }

        public string name { get; set; }
        public AnimationClip clip { get; }
        public bool enabled { get; set; }
        public float weight { get; set; }
        public float speed { get; set; } = 1f;
        public float time { get; set; }
        public WrapMode wrapMode { get; set; }
        public int layer { get; set; }

        public float length => clip != null ? clip.length : 0f;

        /// <summary>time over length: 0 at the start, 1 at the end.</summary>
        public float normalizedTime
        {
            get { return length > 0f ? time / length : 0f; }
            set { time = value * length; }
        }

        public float normalizedSpeed
        {
            get { return length > 0f ? speed / length : 0f; }
            set { speed = value * length; }
        }
    }
}
