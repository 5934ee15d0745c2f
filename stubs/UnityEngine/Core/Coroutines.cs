// Stand-in for the Unity engine: coroutines and their yield instructions, and MonoBehaviour.Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private readonly float m_End;

        public WaitForSecondsRealtime(float time)
        {
            m_End = Time.realtimeSinceStartup + time;
        }

        public override bool keepWaiting => Time.realtimeSinceStartup < m_End;
    }

    public class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> m_Predicate;

        public WaitUntil(Func<bool> predicate)
        {
            m_Predicate = predicate;
        }

        public override bool keepWaiting => !m_Predicate();
    }

    public class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> m_Predicate;

        public WaitWhile(Func<bool> predicate)
        {
            m_Predicate = predicate;
        }

        public override bool keepWaiting => m_Predicate();
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour Owner;
        internal IEnumerator Routine;
        internal string MethodName;
        internal readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
        internal object Waiting;
        internal float WaitUntilTime;
        internal int WaitFrame;
        internal bool Done;
    }

    internal enum YieldPoint
    {
        Update,
        EndOfFrame
    }

    internal class CoroutineScheduler
    {
        private readonly List<Coroutine> m_Running = new List<Coroutine>();

        public Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null)
            {
                return null;
            }
            Coroutine c = new Coroutine { Owner = owner, Routine = routine };
            c.Stack.Push(routine);
            m_Running.Add(c);
            Advance(c);
            return c;
        }

        public void Stop(MonoBehaviour owner, Func<Coroutine, bool> match)
        {
            if (owner == null)
            {
                return;
            }
            foreach (Coroutine c in m_Running.Where(c => c.Owner == (object)owner && match(c)).ToArray())
            {
                c.Done = true;
                m_Running.Remove(c);
            }
        }

        public void Clear()
        {
            m_Running.Clear();
        }

        private bool Ready(Coroutine c, YieldPoint point)
        {
            object w = c.Waiting;
            if (w is WaitForEndOfFrame)
            {
                return point == YieldPoint.EndOfFrame;
            }
            if (point != YieldPoint.Update)
            {
                return false;
            }
            switch (w)
            {
                case null:
                    return Time.frameCount > c.WaitFrame;
                case WaitForSeconds _:
                    return Time.time >= c.WaitUntilTime;
                case Coroutine inner:
                    return inner.Done;
                case AsyncOperation op:
                    return op.isDone;
                case CustomYieldInstruction custom:
                    return !custom.keepWaiting;
                // WaitForFixedUpdate also lands in this case, so it resumes in the Update pass of
                // the next frame. In Unity, it resumes right after the next physics step.
                default:
                    return Time.frameCount > c.WaitFrame;
            }
        }

        public void Run(YieldPoint point)
        {
            foreach (Coroutine c in m_Running.ToArray())
            {
                if (c.Done || !m_Running.Contains(c))
                {
                    continue;
                }
                if (c.Owner == null)
                {
                    c.Done = true;
                    m_Running.Remove(c);
                    continue;
                }
                if (Ready(c, point))
                {
                    Advance(c);
                }
            }
        }

        /// <summary>Runs the coroutine up to its next yield; a thrown exception is logged and ends it.</summary>
        private void Advance(Coroutine c)
        {
            while (!c.Done)
            {
                IEnumerator top = c.Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(c);
                    return;
                }
                if (!more)
                {
                    c.Stack.Pop();
                    if (c.Stack.Count == 0)
                    {
                        Finish(c);
                        return;
                    }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction))
                {
                    c.Stack.Push(nested);
                    continue;
                }
                c.Waiting = y;
                c.WaitFrame = Time.frameCount;
                if (y is WaitForSeconds wfs)
                {
                    c.WaitUntilTime = Time.time + wfs.m_Seconds;
                }
                return;
            }
        }

        private void Finish(Coroutine c)
        {
            c.Done = true;
            m_Running.Remove(c);
        }
    }

    internal class InvokeScheduler
    {
        private class Entry
        {
            public MonoBehaviour Owner;
            public string Method;
            public float Time;
            public float Repeat;
        }

        private readonly List<Entry> m_Entries = new List<Entry>();

        public void Add(MonoBehaviour owner, string method, float delay, float repeat)
        {
            m_Entries.Add(new Entry { Owner = owner, Method = method, Time = UnityEngine.Time.time + delay, Repeat = repeat });
        }

        public void Cancel(MonoBehaviour owner, string method)
        {
            m_Entries.RemoveAll(e => e.Owner == (object)owner && (method == null || e.Method == method));
        }

        public bool IsInvoking(MonoBehaviour owner, string method)
        {
            return m_Entries.Any(e => e.Owner == (object)owner && e.Method == method);
        }

        public void Clear()
        {
            m_Entries.Clear();
        }

        public void Run()
        {
            foreach (Entry e in m_Entries.ToArray())
            {
                if (e.Time > UnityEngine.Time.time || !m_Entries.Contains(e))
                {
                    continue;
                }
                if (e.Repeat > 0f)
                {
                    e.Time += e.Repeat;
                }
                else
                {
                    m_Entries.Remove(e);
                }
                if (e.Owner != null && e.Owner.isActiveAndEnabled)
                {
                    Engine.Send(e.Owner, e.Method);
                }
            }
        }
    }
}
