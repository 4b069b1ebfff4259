using System.Collections.Generic;

/// <summary>
/// Plain holder: fields start as null, 0 and null until set, and nothing here validates or copies
/// values.
/// </summary>
internal sealed class PlanNodeData
{
    private Dictionary<string, string> properties;

    private long id;

    private string name;

    /// <summary>
    /// Returns the stored dictionary itself, so caller edits change this state directly.
    /// </summary>
    public Dictionary<string, string> GetProperties()
    {
        return properties;
    }

    public void SetProperties(Dictionary<string, string> value)
    {
        properties = value;
    }

    public long GetId()
    {
        return id;
    }

    public void SetId(long value)
    {
        id = value;
    }

    public string GetName()
    {
        return name;
    }

    public void SetName(string value)
    {
        name = value;
    }
}
