// Stand-in for the management studio's own services that an add-in reaches beside the DTE
// object (the studio is not available here): the connection of the active query window, the
// workbench status strip and the opening of a query editor. The studio stand-in in
// stubs/Studio sets Current before it loads the add-in.
using System;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.VisualStudio.TextManager.Interop;

namespace Microsoft.SqlServer.Management.UI.VSIntegration
{
    public interface IStudioServices
    {
        /// <summary>The connection of the active query window; null when it has none.</summary>
        UIConnectionInfo CurrentConnection { get; }

        /// <summary>The server group of the active query window; null when it is on one server.</summary>
        UIConnectionGroupInfo CurrentGroupInfo { get; }

        /// <summary>The control of the active query window; null when none is open.</summary>
        Control EditorControl { get; }

        /// <summary>Raised with the view of each query editor the studio opens, and when it closes one.</summary>
        event Func<IVsTextView, bool> TextViewCreated;
        event Func<IVsTextView, bool> TextViewClosed;

        /// <summary>The status strip at the bottom of the main window.</summary>
        StatusStrip StatusStrip { get; }

        /// <summary>Opens a new query window on the connection, with the caption and text given (empty for defaults).</summary>
        void OpenQueryEditor(UIConnectionInfo connection, string caption, string text);
    }

    public static class StudioServices
    {
        public static IStudioServices Current { get; set; }
    }
}
