// Stand-in for the Unity engine: UnityEngine.AnimationEvent, a function that a clip calls on the scripts of its
// Animation's object when the playing state's time passes the event's time.
namespace UnityEngine
{
    public class AnimationEvent
    {
        /// <summary>In seconds from the clip's start.</summary>
        public float time { get; set; }
        public string functionName { get; set; }
    }
}
