using System;
using System.Collections.Generic;

public abstract class Measurement
{
    public Measurement()
    {
    }

    public long Total { get; set; }

    public long ValueCount { get; set; }

    public long DistinctCount { get; set; }

    public long NullCount
    {
        // DistinctCount is not used here; the result goes negative when ValueCount exceeds Total,
        // e.g. Total 100 and ValueCount 120 give -20.
        get { return Total - ValueCount; }
    }

    public virtual string Describe()
    {
        return string.Format("Cpu: {0}", Total) + Environment.NewLine +
               string.Format("Elapsed: {0}", ValueCount) + Environment.NewLine +
               string.Format("Reads: {0}", DistinctCount) + Environment.NewLine +
               string.Format("Executions: {0}", NullCount) + Environment.NewLine;
    }

    /// <summary>
    /// The base returns a new empty map on every call; subclasses override it to add their entries.
    /// </summary>
    public virtual Dictionary<string, object> ToMap()
    {
        return new Dictionary<string, object>();
    }
}
