using System;

/// <summary>
/// A category path of up to 4 levels packed into one int, a byte a level: (ID4)2 is a top
/// category, id[i] its i-th sub-category, and super the category above a sub-category.
/// </summary>
[Serializable]
public struct ID4 : IEquatable<ID4>
{
    private const int LEVELS = 4;
    private const int BITS = 8;
    private const int MASK = 0xFF;

    private readonly int value;

    private ID4(int value)
    {
        this.value = value;
    }

    /// <summary>
    /// How many levels the path has.
    /// </summary>
    private int Depth
    {
        get
        {
            int depth = 0;
            while (depth < LEVELS && ((value >> (depth * BITS)) & MASK) != 0)
                depth++;
            return depth;
        }
    }

    public ID4 this[int index]
    {
        get
        {
            int depth = Depth;
            if (depth >= LEVELS || index < 0 || index >= MASK)
                throw new ArgumentOutOfRangeException("index");
            return new ID4(value | ((index + 1) << (depth * BITS)));
        }
    }

    public bool hasSuper
    {
        get { return Depth > 1; }
    }

    public ID4 super
    {
        get { return new ID4(value & ~(MASK << ((Depth - 1) * BITS))); }
    }

    public static implicit operator ID4(int value)
    {
        return new ID4(value);
    }

    public static explicit operator int(ID4 id)
    {
        return id.value;
    }

    public static bool operator ==(ID4 a, ID4 b)
    {
        return a.value == b.value;
    }

    public static bool operator !=(ID4 a, ID4 b)
    {
        return a.value != b.value;
    }

    public bool Equals(ID4 other)
    {
        return value == other.value;
    }

    public override bool Equals(object obj)
    {
        return obj is ID4 && Equals((ID4)obj);
    }

    public override int GetHashCode()
    {
        return value;
    }

    public override string ToString()
    {
        return value.ToString();
    }
}
