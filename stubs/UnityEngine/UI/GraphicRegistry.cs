// Stand-in for the Unity engine's UI: UnityEngine.UI.GraphicRegistry, the enabled graphics of each canvas (those the
// event system may hit).
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class GraphicRegistry
    {
        private static readonly GraphicRegistry s_Instance = new GraphicRegistry();
        private static readonly List<Graphic> s_EmptyList = new List<Graphic>();

        private readonly Dictionary<Canvas, List<Graphic>> m_Graphics = new Dictionary<Canvas, List<Graphic>>(ReferenceEqualityComparer.Instance);

        protected GraphicRegistry()
        {
        }

        public static GraphicRegistry instance => s_Instance;

        public static void RegisterGraphicForCanvas(Canvas c, Graphic graphic)
        {
            if (c == null)
            {
                return;
            }
            List<Graphic> graphics;
            if (!s_Instance.m_Graphics.TryGetValue(c, out graphics))
            {
                graphics = new List<Graphic>();
                s_Instance.m_Graphics.Add(c, graphics);
            }
            if (!graphics.Exists(g => ReferenceEquals(g, graphic)))
            {
                graphics.Add(graphic);
            }
        }

        public static void UnregisterGraphicForCanvas(Canvas c, Graphic graphic)
        {
            if (c != null)
            {
                Remove(c, graphic);
            }
        }

        private static void Remove(Canvas c, Graphic graphic)
        {
            List<Graphic> graphics;
            if (!s_Instance.m_Graphics.TryGetValue(c, out graphics))
            {
                return;
            }
            graphics.RemoveAll(g => ReferenceEquals(g, graphic));
            if (graphics.Count == 0)
            {
                s_Instance.m_Graphics.Remove(c);
            }
        }

        public static IList<Graphic> GetGraphicsForCanvas(Canvas canvas)
        {
            List<Graphic> graphics;
            return canvas != null && s_Instance.m_Graphics.TryGetValue(canvas, out graphics) ? graphics : s_EmptyList;
        }

        /// <summary>Every graphic registered with some canvas.</summary>
        internal static HashSet<Graphic> AllRegistered()
        {
            HashSet<Graphic> result = new HashSet<Graphic>(ReferenceEqualityComparer.Instance);
            foreach (List<Graphic> graphics in s_Instance.m_Graphics.Values)
            {
                result.UnionWith(graphics);
            }
            return result;
        }

        /// <summary>Takes the graphic off every canvas it was registered with (its canvas may have changed since).</summary>
        internal static void UnregisterGraphic(Graphic graphic)
        {
            // Unity's Graphic unregisters only from its current canvas; this stub searches every
            // canvas.
            foreach (Canvas c in new List<Canvas>(s_Instance.m_Graphics.Keys))
            {
                Remove(c, graphic);
            }
        }
    }
}
