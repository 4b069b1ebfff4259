/*
 * Extends the object frequency tracker with a combined description and a map of counts and
 * extremes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public class ObjectStatistics : FrequencyTracker<object>
{

    public override string Describe()
    {
        return string.Concat(base.Describe(), this.DescribeDetails());
    }

    public override Dictionary<string, object> ToMap()
    {
        return new Dictionary<string, object>()
        {
            { ResourceStrings.GetString(32999), this.Total },
            { ResourceStrings.GetString(33005), this.ValueCount },
            { ResourceStrings.GetString(33052), this.NullCount },
            { ResourceStrings.GetString(33027), this.DistinctCount + Math.Sign(this.NullCount) },
            { ResourceStrings.GetString(33074), this.Maximum },
            { ResourceStrings.GetString(33086), base.Minimum }
        };
    }
}
