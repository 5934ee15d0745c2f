// Stand-in for the Unity engine: UnityEngine.Animation, the legacy animation player. Moves no bones; holds its clips'
// states and advances the time of those that play each frame, sending the clip's events that the time passes to the
// scripts of its object and ending a clip that does not loop at its end. The scenes here are built without animation
// data, so a clip name it does not hold gets a placeholder clip of PlaceholderClipLength seconds on first use; the
// clips the editor gave it (m_Animations) are its states from Awake.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Unity blends every playing state by its weight and can fade between them. Here a played
    /// state simply gets weight 1 and the others in its layer are stopped, and only the times,
    /// flags and events of the states are tracked.
    /// </summary>
    public enum PlayMode
    {
        StopSameLayer = 0,
        StopAll = 4
    }

    public enum QueueMode
    {
        CompleteOthers = 0,
        PlayNow = 2
    }

    public class Animation : Behaviour, IEnumerable
    {
        public const float PlaceholderClipLength = 1f;

        private List<AnimationState> m_States = new List<AnimationState>();
        private List<KeyValuePair<AnimationState, PlayMode>> m_Queue = new List<KeyValuePair<AnimationState, PlayMode>>();
        private int m_StatesOwner;
        [SerializeField]
        private AnimationClip[] m_Animations = new AnimationClip[0];

        public Animation()
        {
            m_StatesOwner = GetInstanceID();
        }

        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }

        public bool isPlaying => States.Any(s => s.enabled);

        /// <summary>
        /// A name it does not hold gets a new placeholder state here, where Unity's indexer gives
        /// null.
        /// </summary>
        public AnimationState this[string name] => GetState(name);

        private List<AnimationState> States
        {
            get
            {
                Claim();
                return m_States;
            }
        }

        private List<KeyValuePair<AnimationState, PlayMode>> Queue
        {
            get
            {
                Claim();
                return m_Queue;
            }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            States.RemoveAll(s => s.name == newName);
            States.Add(new AnimationState(newName, clip) { wrapMode = clip.wrapMode != WrapMode.Default ? clip.wrapMode : wrapMode });
        }

        public bool Play()
        {
            return Play(PlayMode.StopSameLayer);
        }

        public bool Play(PlayMode mode)
        {
            if (clip == null)
            {
                return false;
            }
            if (Find(clip.name) == null)
            {
                AddClip(clip, clip.name);
            }
            return Play(clip.name, mode);
        }

        public bool Play(string animation)
        {
            return Play(animation, PlayMode.StopSameLayer);
        }

        /// <summary>Stops the others (of its layer) and plays from the state's current time.</summary>
        public bool Play(string animation, PlayMode mode)
        {
            // GetState gives null only for a null name, so Play returns true for a name the object
            // does not hold, where Unity returns false.
            AnimationState state = GetState(animation);
            if (state == null)
            {
                return false;
            }
            foreach (AnimationState other in States)
            {
                if (other != state && (mode == PlayMode.StopAll || other.layer == state.layer))
                {
                    StopState(other);
                }
            }
            state.enabled = true;
            state.weight = 1f;
            return true;
        }

        /// <summary>No blending here: the fade ends at once.</summary>
        public void CrossFade(string animation, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer)
        {
            Play(animation, mode);
        }

        /// <summary>Plays once the others have ended (CompleteOthers), or at once (PlayNow).</summary>
        public AnimationState PlayQueued(string animation, QueueMode queue = QueueMode.CompleteOthers, PlayMode mode = PlayMode.StopSameLayer)
        {
            // Unity queues a duplicate of the state and returns that. This stub queues and returns
            // the named state itself, so a Play or Stop of that name before the queue reaches it
            // acts on the same state.
            AnimationState state = GetState(animation);
            if (queue == QueueMode.PlayNow || !isPlaying)
            {
                Play(animation, mode);
            }
            else
            {
                Queue.Add(new KeyValuePair<AnimationState, PlayMode>(state, mode));
            }
            return state;
        }

        public AnimationState CrossFadeQueued(string animation, float fadeLength = 0.3f, QueueMode queue = QueueMode.CompleteOthers, PlayMode mode = PlayMode.StopSameLayer)
        {
            return PlayQueued(animation, queue, mode);
        }

        public void Stop()
        {
            Queue.Clear();
            foreach (AnimationState state in States)
            {
                StopState(state);
            }
        }

        public void Stop(string name)
        {
            AnimationState state = Find(name);
            if (state != null)
            {
                StopState(state);
            }
        }

        public void Rewind()
        {
            foreach (AnimationState state in States)
            {
                state.time = 0f;
            }
        }

        public void Rewind(string name)
        {
            AnimationState state = Find(name);
            if (state != null)
            {
                state.time = 0f;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return States.ToList().GetEnumerator();
        }

        /// <summary>
        /// Instantiate copies a component's fields, lists by reference; a clone takes its own copy of the states when
        /// it wakes or is first used.
        /// </summary>
        private void Claim()
        {
            if (m_StatesOwner == GetInstanceID())
            {
                return;
            }
            m_States = m_States == null ? new List<AnimationState>() : m_States.Select(CopyState).ToList();
            m_Queue = new List<KeyValuePair<AnimationState, PlayMode>>();
            m_StatesOwner = GetInstanceID();
        }

        private AnimationState Find(string name)
        {
            return States.Find(s => s.name == name);
        }

        private AnimationState GetState(string name)
        {
            if (name == null)
            {
                return null;
            }
            AnimationState state = Find(name);
            if (state == null)
            {
                AddClip(new AnimationClip { name = name, length = PlaceholderClipLength }, name);
                state = Find(name);
            }
            return state;
        }

        private static AnimationState CopyState(AnimationState s)
        {
            return new AnimationState(s.name, s.clip)
            {
                enabled = s.enabled,
                weight = s.weight,
                speed = s.speed,
                time = s.time,
                wrapMode = s.wrapMode,
                layer = s.layer
            };
        }

        private static void StopState(AnimationState state)
        {
            state.enabled = false;
            state.weight = 0f;
            state.time = 0f;
        }

        private void Awake()
        {
            Claim();
            foreach (AnimationClip animation in m_Animations)
            {
                AddClip(animation, animation.name);
            }
        }

        private void Start()
        {
            if (playAutomatically && clip != null)
            {
                Play();
            }
        }

        private void Update()
        {
            // An event's receiver may play or stop clips.
            foreach (AnimationState state in States.ToArray())
            {
                if (!state.enabled)
                {
                    continue;
                }
                float before = state.time;
                state.time += Time.deltaTime * state.speed;
                foreach (AnimationEvent animationEvent in state.clip.events)
                {
                    if (animationEvent.time >= Mathf.Min(before, state.time) && animationEvent.time < Mathf.Max(before, state.time))
                    {
                        SendMessage(animationEvent.functionName);
                    }
                }
                bool ends = state.wrapMode == WrapMode.Default || state.wrapMode == WrapMode.Once;
                if (ends && state.length > 0f && (state.speed >= 0f ? state.time >= state.length : state.time <= 0f))
                {
                    StopState(state);
                }
            }
            if (Queue.Count > 0 && !isPlaying)
            {
                KeyValuePair<AnimationState, PlayMode> next = Queue[0];
                Queue.RemoveAt(0);
                if (States.Contains(next.Key))
                {
                    Play(next.Key.name, next.Value);
                }
            }
        }
    }
}
