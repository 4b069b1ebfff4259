using System;
using System.Collections.Generic;

public abstract class Measurement
{
    public Measurement()
    {
    }

    public long Total { get; set; }

    public long Used { get; set; }

    public long Limit { get; set; }

    public long Available
    {
        // Limit is not used here; the result goes negative when Used exceeds Total, e.g. Total 100
        // and Used 120 give -20.
        get { return Total - Used; }
    }

    public virtual string Describe()
    {
        return string.Format("Cpu: {0}", Total) + Environment.NewLine +
               string.Format("Elapsed: {0}", Used) + Environment.NewLine +
               string.Format("Reads: {0}", Limit) + Environment.NewLine +
               string.Format("Executions: {0}", Available) + Environment.NewLine;
    }

    /// <summary>
    /// The base returns a new empty map on every call; subclasses override it to add their entries.
    /// </summary>
    public virtual Dictionary<string, object> ToMap()
    {
        return new Dictionary<string, object>();
    }
}
