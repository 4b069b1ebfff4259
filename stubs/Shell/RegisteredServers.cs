// Stand-in for the management studio's Registered Servers tool window type (the studio is not
// available here): the add-in compares its GUID with the ObjectKind of an activated tool window.
// The studio stand-in in stubs/Studio gives its Registered Servers window this GUID as ObjectKind.
using System.Runtime.InteropServices;

namespace Microsoft.SqlServer.Management.RegisteredServers
{
    [Guid("6c1d4a52-93f0-4b8e-a7d2-3e5f0c9b8a71")]
    public class RegisteredServersToolWindow
    {
    }
}
