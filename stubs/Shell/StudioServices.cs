// Stand-in for the management studio's own services that an add-in reaches beside the DTE
// object (the studio is not available here): the connection of the active query window, the
// workbench status strip and the opening of a query editor, the controls, connections, text views
// and frames of the query windows, and the Object Explorer tree. The studio stand-in in
// stubs/Studio sets Current before it loads the add-in.
using System;
using System.Windows.Forms;
using EnvDTE;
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



        /// <summary>The status strip at the bottom of the main window.</summary>
        StatusStrip StatusStrip { get; }

        /// <summary>Opens a new query window on the connection, with the caption and text given (empty for defaults).</summary>
        void OpenQueryEditor(UIConnectionInfo connection, string caption, string text);

        /// <summary>Raised with the text view of each query window the studio opens.</summary>
        event Action<IVsTextView> TextViewCreated;

        /// <summary>The connection of the query window of that frame.</summary>
        UIConnectionInfo GetFrameConnection(object frame);

        /// <summary>The group selected in the Registered Servers window; null when no group is selected.</summary>
        UIConnectionGroupInfo SelectedServerGroup { get; }

        /// <summary>Makes the database the current one of the active query window's connection.</summary>
        void SelectDatabase(string database);

        /// <summary>The text view of the active query window; null when none is open.</summary>
        IVsTextView ActiveTextView { get; }

        /// <summary>The document shown in a text view.</summary>
        Document GetDocument(IVsTextView view);

        /// <summary>The control of the document's query window, which holds its editor; null when none.</summary>
        Control GetEditorControl(Document document);

        /// <summary>The connection of the document's query window; null when it has none.</summary>
        UIConnectionInfo GetConnection(Document document);

        /// <summary>The window frame (a WindowFrame) of a document window.</summary>
        object FindWindowFrame(Window window);

        /// <summary>The Object Explorer tree: one node per connected server.</summary>
        TreeView ObjectExplorerTree { get; }

        /// <summary>The document of the window that holds the control; for the main window, the active document.</summary>
        EnvDTE.Document GetDocument(Control control);
    }

    public static class StudioServices
    {
        public static IStudioServices Current { get; set; }
    }
}
