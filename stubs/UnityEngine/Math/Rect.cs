// Stand-in for the Unity engine: UnityEngine.Rect, only the members the game calls.
using System;
using Newtonsoft.Json;

namespace UnityEngine
{
    [Serializable]
    [JsonObject(MemberSerialization.Fields)]
    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public float xMin => x;
        public float yMin => y;
        public float xMax => x + width;
        public float yMax => y + height;
        public Vector2 center => new Vector2(x + width * 0.5f, y + height * 0.5f);
        public Vector2 size => new Vector2(width, height);

        // With allowInverse, a negative width or height is read as the same rect measured the other way.
        public bool Overlaps(Rect other, bool allowInverse)
        {
            Rect a = this;
            if (allowInverse)
            {
                a = Flip(a);
                other = Flip(other);
            }
            return other.xMax > a.xMin && other.xMin < a.xMax && other.yMax > a.yMin && other.yMin < a.yMax;
        }

        private static Rect Flip(Rect r)
        {
            if (r.width < 0f)
            {
                r.x += r.width;
                r.width = -r.width;
            }
            if (r.height < 0f)
            {
                r.y += r.height;
                r.height = -r.height;
            }
            return r;
        }
    }
}
