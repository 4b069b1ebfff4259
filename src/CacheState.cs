using System.Collections.Generic;

/// <summary>
/// Plain holder: fields start as null, 0 and null until set, and nothing here validates or copies
/// values.
/// </summary>
internal sealed class CacheState
{
    private Dictionary<string, string> lookup;

    private long version;

    private string tag;

    /// <summary>
    /// Returns the stored dictionary itself, so caller edits change this state directly.
    /// </summary>
    public Dictionary<string, string> GetLookup()
    {
        return lookup;
    }

    public void SetLookup(Dictionary<string, string> value)
    {
        lookup = value;
    }

    public long GetVersion()
    {
        return version;
    }

    public void SetVersion(long value)
    {
        version = value;
    }

    public string GetTag()
    {
        return tag;
    }

    public void SetTag(string value)
    {
        tag = value;
    }
}
