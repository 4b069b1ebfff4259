using System;
using System.Diagnostics;
using PostSharp.Aspects;

/// <summary>
/// The aspect woven around the add-in's methods: it traces an exception that leaves the method and
/// lets it go on (the flow behaviour stays Default, so the caller rethrows).
/// </summary>
[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property)]
public sealed class ExceptionHandlingAspect : Attribute
{
    public void OnEntry(MethodExecutionArgs args)
    {
    }

    public void OnException(MethodExecutionArgs args)
    {
        Trace.WriteLine(args.Exception);
    }

    public void OnExit(MethodExecutionArgs args)
    {
    }
}

/// <summary>Marks the settings entries whose exceptions the aspect traces.</summary>
[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method)]
public sealed class SettingsExceptionAttribute : Attribute
{
}

/// <summary>Marks an Object Explorer node class for the aspect.</summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class OAAspectAttribute : Attribute
{
}
