using System;
using System.Diagnostics;

public static class ExceptionExtensions
{
    /// <summary>Traces an exception that the caller stops at, so that it is not lost.</summary>
    public static void TraceException(this Exception exception)
    {
        Trace.WriteLine(exception);
    }
}
