// Stand-in for the management studio's own services that an add-in reaches beside the DTE
// object (the studio is not available here): the connection of the active query window, the
// workbench status strip, the opening of a query editor and the text views of its windows. The
// studio stand-in in stubs/Studio sets Current before it loads the add-in.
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

        /// <summary>The status strip at the bottom of the main window.</summary>
        StatusStrip StatusStrip { get; }

        /// <summary>Opens a new query window on the connection, with the caption and text given (empty for defaults).</summary>
        void OpenQueryEditor(UIConnectionInfo connection, string caption, string text);

        /// <summary>Raised with the text view of each query window the studio opens.</summary>
        event Action<IVsTextView> TextViewCreated;
        /// <summary>The frame (a WindowFrame) of a query window's tab; null for any other window.</summary>
        object GetWindowFrame(EnvDTE.Window window);

        /// <summary>The connection of the query window of that frame.</summary>
        UIConnectionInfo GetFrameConnection(object frame);

        /// <summary>The text editor control of the active query window; null when none is open.</summary>
        Control ActiveEditorControl { get; }

        /// <summary>The Object Explorer's tree of servers, databases and their objects.</summary>
        TreeView ObjectExplorerTree { get; }
    }

    public static class StudioServices
    {
        public static IStudioServices Current { get; set; }
    }
}
