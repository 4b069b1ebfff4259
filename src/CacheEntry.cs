using System;
using System.Reflection;

/// <summary>
/// Holds per-entry state, with six single-bit switches packed into Flags and read or written
/// through the paired Get/Set methods below.
/// </summary>
internal sealed class CacheEntry : CacheNodeBase
{
    /// <summary>
    /// Bit field; the accessors touch only values 16, 32, 64, 128, 256 and 512, so any other bits
    /// pass through unchanged.
    /// </summary>
    public int Flags;

    public CacheDependency[] Slots;

    public CacheHandler[] Entries;

    public int Capacity;

    public long Timestamp;

    public object Tag;

    public object Owner;

    public string Name;

    public bool IsActive;

    internal CacheContext Context;

    internal MethodBase Method;

    public CacheEntry(string @string) : base(@string)
    {
        // Capacity starts at 8; Slots and Entries are not allocated here and stay null until
        // assigned.
        this.Capacity = 8;
    }

    public bool GetFlag32()
    {
        // True only when bit 32 is set; other bits do not affect the result, e.g. Flags 48 gives
        // true.
        bool result = (((this.Flags & 32)) == 32) ? true : false;
        return result;
    }

    public void SetFlag32(bool value)
    {
        // Setting an already set bit or clearing a clear one leaves Flags unchanged.
        if (value)
        {
            this.Flags |= 32;
        }
        else
        {
            // -33 equals ~32 in two's complement, so the AND clears bit 32 alone; e.g. Flags 48
            // becomes 16.
            this.Flags &= -33;
        }
    }

    public bool GetFlag64()
    {
        bool result = (((this.Flags & 64)) == 64) ? true : false;
        return result;
    }

    public void SetFlag64(bool value)
    {
        if (value)
        {
            this.Flags |= 64;
        }
        else
        {
            // Same pattern: -65 equals ~64, clearing only that bit.
            this.Flags &= -65;
        }
    }

    public bool GetFlag16()
    {
        bool result = (((this.Flags & 16)) == 16) ? true : false;
        return result;
    }

    public void SetFlag16(bool value)
    {
        if (value)
        {
            this.Flags |= 16;
        }
        else
        {
            this.Flags &= -17;
        }
    }

    public bool GetFlag256()
    {
        bool result = (((this.Flags & 256)) == 256) ? true : false;
        return result;
    }

    public void SetFlag256(bool value)
    {
        if (value)
        {
            this.Flags |= 256;
        }
        else
        {
            this.Flags &= -257;
        }
    }

    public bool GetFlag512()
    {
        bool result = (((this.Flags & 512)) == 512) ? true : false;
        return result;
    }

    public void SetFlag512(bool value)
    {
        if (value)
        {
            this.Flags |= 512;
        }
        else
        {
            this.Flags &= -513;
        }
    }

    public bool GetFlag128()
    {
        bool result = (((this.Flags & 128)) == 128) ? true : false;
        return result;
    }

    public void SetFlag128(bool value)
    {
        if (value)
        {
            this.Flags |= 128;
        }
        else
        {
            this.Flags &= -129;
        }
    }
}
