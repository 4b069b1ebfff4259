// Stand-in for the management studio's own services that an add-in reaches beside the DTE
// object (the studio is not available here): the connection of the active query window, the
// workbench status strip and the opening of a query editor. The studio stand-in in
// stubs/Studio sets Current before it loads the add-in.
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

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

        /// <summary>The control of the document's query window, which holds its editor; null when none.</summary>
        Control GetEditorControl(EnvDTE.Document document);

        /// <summary>The document of the window that holds the control; for the main window, the active document.</summary>
        EnvDTE.Document GetDocument(Control control);
    }

    public static class StudioServices
    {
        public static IStudioServices Current { get; set; }
    }
}
