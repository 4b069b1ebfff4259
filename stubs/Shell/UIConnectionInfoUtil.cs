// Stand-in for the management studio's connection-dialog helper (the studio is not available
// here): reads the database of a connection, which the studio stand-in in stubs/Studio keeps as
// AdvancedOptions["DATABASE"] of the UIConnectionInfo.
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

namespace Microsoft.SqlServer.Management.UI.ConnectionDlg
{
    public static class UIConnectionInfoUtil
    {
        /// <summary>The database of the connection; empty when none is set.</summary>
        public static string GetDatabaseName(UIConnectionInfo ci) => ci?.AdvancedOptions?["DATABASE"] ?? "";
    }
}
