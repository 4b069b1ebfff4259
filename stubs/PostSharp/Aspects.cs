// Stand-in for the PostSharp runtime types that the hand-woven aspect code in src/ calls
// (PostSharp is not served by any package registry here): the method execution arguments,
// the argument holders and the flow behaviour the aspects choose after an exception.
using System;

namespace PostSharp.Aspects
{
    public enum FlowBehavior
    {
        Default,
        Continue,
        RethrowException,
        Return,
        ThrowException
    }

    public class Arguments
    {
        public static readonly Arguments Empty = new Arguments();
    }

    public class MethodExecutionArgs
    {
        public MethodExecutionArgs(object instance, Arguments arguments)
        {
            Instance = instance;
            Arguments = arguments;
        }

        public object Instance { get; }
        public Arguments Arguments { get; }
        public Exception Exception { get; set; }
        public FlowBehavior FlowBehavior { get; set; }
    }
}

namespace PostSharp.Aspects.Internals
{
    public class Arguments<T0> : Arguments
    {
        public T0 Arg0;
    }

    public class Arguments<T0, T1> : Arguments<T0>
    {
        public T1 Arg1;
    }

    public class Arguments<T0, T1, T2> : Arguments<T0, T1>
    {
        public T2 Arg2;
    }

    public class Arguments<T0, T1, T2, T3> : Arguments<T0, T1, T2>
    {
        public T3 Arg3;
    }

    public class Arguments<T0, T1, T2, T3, T4> : Arguments<T0, T1, T2, T3>
    {
        public T4 Arg4;
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class DebuggerAspectGeneratedCodeAttribute : Attribute
    {
    }
}

namespace PostSharp.Patterns.Diagnostics
{
    /// <summary>Marks code for tracing; the weaver that would act on it is not part of the build.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class LogAttribute : Attribute
    {
    }
}
