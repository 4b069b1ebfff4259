/*
 * Reads licence settings from a key through Dispatcher. Each method packs its arguments into an
 * object array and passes it, a numeric id and the instance to Dispatcher, then casts whatever
 * comes back.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

internal sealed class ManifestReader
{
    public IDictionary<string, string> LoadSettings(string key, Version version, string data)
    {
        object[] args = { key, version, data };
        return (IDictionary<string, string>)Dispatcher.q(8347354, MethodBase.GetMethodFromHandle(MethodBase.GetCurrentMethod().MethodHandle, GetType().TypeHandle), this, args);
    }

    /// <summary>
    /// VerifyDocument and GetAssemblyBytes pass null where LoadSettings and ReadValues pass their
    /// own MethodBase.
    /// </summary>
    private void VerifyDocument(XmlDocument document)
    {
        object[] args = { document };
        Dispatcher.q(8346953, null, this, args);
    }

    private IDictionary<string, string> ReadValues(XmlDocument document, Version version, string data)
    {
        object[] args = { document, version, data };
        return (IDictionary<string, string>)Dispatcher.q(8344337, MethodBase.GetMethodFromHandle(MethodBase.GetCurrentMethod().MethodHandle, GetType().TypeHandle), this, args);
    }

    private byte[] GetAssemblyBytes(Assembly assembly)
    {
        object[] args = { assembly };
        return (byte[])Dispatcher.q(8341574, null, this, args);
    }
}
