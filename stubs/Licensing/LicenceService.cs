// Stand-in for the licence machinery outside src/ (the protection runtime, which no package
// registry serves): Dispatcher runs the hidden licence bodies by their ids, and Silent names the
// licence server. This stand-in refuses every request, so no key, product or licence data is ever
// accepted and the add-in runs unlicensed.
using System;
using System.Reflection;

public static class Dispatcher
{
    public static object q(int id, MethodBase method, object instance, object[] args)
    {
        throw new UnauthorizedAccessException("The licence server " + Silent.yf + " refused the request.");
    }
}

public static class Silent
{
    /// <summary>The licence server: this machine.</summary>
    public static readonly string yf = "localhost";
}
