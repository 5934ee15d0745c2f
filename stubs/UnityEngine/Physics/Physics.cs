// Stand-in for the Unity engine's physics step. Nothing is simulated: each step finds the enabled colliders of active
// objects whose world bounds overlap, where one of the two has a rigidbody and they are not on the same one, and sends
// the engine's contact messages: OnTriggerEnter/Stay/Exit (the other collider as argument) when either is a trigger,
// else OnCollisionEnter/Stay/Exit, to the scripts of each collider's object and of its rigidbody's object.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    internal static class Physics
    {
        private static List<(Collider, Collider)> s_Contacts = new List<(Collider, Collider)>();

        /// <summary>One physics step, run by the frame loop after FixedUpdate.</summary>
        internal static void Step()
        {
            List<(Collider, Rigidbody, Vector3, Vector3)> shapes = new List<(Collider, Rigidbody, Vector3, Vector3)>();
            foreach (GameObject go in Engine.AllGameObjects.Where(g => g.activeInHierarchy))
            {
                foreach (Collider c in go.m_Components.OfType<Collider>().Where(c => c.enabled && !c.m_Destroyed))
                {
                    Vector3 min, max;
                    if (c.WorldBounds(out min, out max))
                    {
                        shapes.Add((c, c.attachedRigidbody, min, max));
                    }
                }
            }
            List<(Collider, Collider)> contacts = new List<(Collider, Collider)>();
            for (int i = 0; i < shapes.Count; i++)
            {
                for (int j = i + 1; j < shapes.Count; j++)
                {
                    var (a, bodyA, minA, maxA) = shapes[i];
                    var (b, bodyB, minB, maxB) = shapes[j];
                    if ((bodyA != null || bodyB != null) && bodyA != bodyB && minA.x <= maxB.x && minB.x <= maxA.x
                        && minA.y <= maxB.y && minB.y <= maxA.y && minA.z <= maxB.z && minB.z <= maxA.z)
                    {
                        contacts.Add((a, b));
                    }
                }
            }
            List<(Collider, Collider)> previous = s_Contacts;
            s_Contacts = contacts;
            foreach ((Collider a, Collider b) in contacts)
            {
                Send(a, b, previous.Contains((a, b)) ? "Stay" : "Enter");
            }
            foreach ((Collider a, Collider b) in previous.Where(p => !contacts.Contains(p)))
            {
                Send(a, b, "Exit");
            }
        }

        /// <summary>The message to both sides while both are live (a contact ended by a despawn or a destroy sends nothing).</summary>
        private static void Send(Collider a, Collider b, string phase)
        {
            if (!Live(a) || !Live(b))
            {
                return;
            }
            bool trigger = a.isTrigger || b.isTrigger;
            Send(a, b, trigger, phase);
            Send(b, a, trigger, phase);
        }

        private static void Send(Collider self, Collider other, bool trigger, string phase)
        {
            Rigidbody body = self.attachedRigidbody;
            IEnumerable<GameObject> receivers = body != null && body.gameObject != self.gameObject ? new[] { self.gameObject, body.gameObject } : new[] { self.gameObject };
            // As in the engine, disabled scripts get contacts too.
            foreach (MonoBehaviour script in receivers.SelectMany(g => g.m_Components.OfType<MonoBehaviour>()).ToArray())
            {
                if (!script.m_Destroyed && script.gameObject.activeInHierarchy)
                {
                    if (trigger)
                    {
                        Engine.SendMessage(script, "OnTrigger" + phase, other);
                    }
                    else
                    {
                        // The game's collision handlers take no argument, so no Collision is built.
                        Engine.Send(script, "OnCollision" + phase);
                    }
                }
            }
        }

        private static bool Live(Collider c)
        {
            return !c.m_Destroyed && c.enabled && c.gameObject.activeInHierarchy;
        }
    }
}
