// Stand-in for the parts of the management studio that window colouring reaches (the studio is
// not available here): the Object Explorer tree (one node per connected server, its databases
// below), the Registered Servers tool window beside it, whose activation the studio reports
// through WindowActivated, the query windows' controls, connections, frames and text views (a
// text view per query window; its members throw, the add-in only hands it back to find the
// document).
using System;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.TextManager.Interop;

namespace Studio
{
    public partial class StudioHost
    {
        private TabControl toolTabs;

        /// <summary>The Registered Servers tool window; selecting its tab activates it.</summary>
        public StudioWindow RegisteredServersWindow { get; private set; }

        public TreeView ObjectExplorerTree { get; private set; }

        public IVsTextView ActiveTextView => ActiveQueryWindow == null ? null : new StudioTextView(ActiveQueryWindow);

        public Document GetDocument(IVsTextView view) => (view as StudioTextView)?.Window.Document;

        public Control GetEditorControl(Document document) => QueryWindows.FirstOrDefault(w => w.Document == document)?.Page;

        public UIConnectionInfo GetConnection(Document document) =>
            QueryWindows.FirstOrDefault(w => w.Document == document && !string.IsNullOrEmpty(w.Connection?.ServerName))?.Connection;

        public object FindWindowFrame(Window window) => (window as StudioWindow)?.Frame;

        /// <summary>Shows the Object Explorer or the Registered Servers window, as a click on its tab does.</summary>
        public void ShowToolWindow(string caption)
        {
            var handle = toolTabs.Handle; // the tab control raises SelectedIndexChanged only once it has one
            toolTabs.SelectedTab = toolTabs.TabPages.Cast<TabPage>().Single(p => p.Text == caption);
        }

        /// <summary>The tool windows left of the query tabs, under the toolbar.</summary>
        private void AddToolWindows()
        {
            ObjectExplorerTree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
            RegisteredServersWindow = new StudioWindow(this, typeof(Microsoft.SqlServer.Management.RegisteredServers.RegisteredServersToolWindow).GUID.ToString("B").ToUpper());
            toolTabs = new TabControl { Dock = DockStyle.Left, Width = 240 };
            toolTabs.TabPages.Add(new TabPage("Object Explorer"));
            toolTabs.TabPages.Add(new TabPage("Registered Servers"));
            toolTabs.TabPages[0].Controls.Add(ObjectExplorerTree);
            toolTabs.SelectedIndexChanged += (s, e) => { if (toolTabs.SelectedIndex == 1) EventsObject.RaiseWindowActivated(RegisteredServersWindow, ActiveQueryWindow); };
            MainForm.Controls.Add(toolTabs);
            MainForm.Controls.SetChildIndex(toolTabs, 1);
        }

        /// <summary>The server's node in Object Explorer, with the database below it.</summary>
        private void AddToObjectExplorer(UIConnectionInfo connection)
        {
            var server = ObjectExplorerTree.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == connection.ServerName) ?? ObjectExplorerTree.Nodes.Add(connection.ServerName);
            var database = UIConnectionInfoUtil.GetDatabaseName(connection);
            if (database != "" && !server.Nodes.Cast<TreeNode>().Any(n => n.Text == database)) server.Nodes.Add(database);
        }
    }

    public class StudioTextView : IVsTextView
    {
        internal StudioTextView(StudioWindow window) { Window = window; }

        public StudioWindow Window { get; }
        public int Initialize(IVsTextLines pBuffer, IntPtr hwndParent, uint InitFlags, INITVIEW[] pInitView) => throw new NotImplementedException();
        public int CloseView() => throw new NotImplementedException();
        public int GetCaretPos(out int piLine, out int piColumn) => throw new NotImplementedException();
        public int SetCaretPos(int iLine, int iColumn) => throw new NotImplementedException();
        public int GetSelectionSpan(TextSpan[] pSpan) => throw new NotImplementedException();
        public int GetSelection(out int piAnchorLine, out int piAnchorCol, out int piEndLine, out int piEndCol) => throw new NotImplementedException();
        public int SetSelection(int iAnchorLine, int iAnchorCol, int iEndLine, int iEndCol) => throw new NotImplementedException();
        public TextSelMode GetSelectionMode() => throw new NotImplementedException();
        public int SetSelectionMode(TextSelMode iSelMode) => throw new NotImplementedException();
        public int ClearSelection(int fMoveToAnchor) => throw new NotImplementedException();
        public int CenterLines(int iTopLine, int iCount) => throw new NotImplementedException();
        public int GetSelectedText(out string pbstrText) => throw new NotImplementedException();
        public int GetSelectionDataObject(out Microsoft.VisualStudio.OLE.Interop.IDataObject ppIDataObject) => throw new NotImplementedException();
        public int GetTextStream(int iTopLine, int iTopCol, int iBottomLine, int iBottomCol, out string pbstrText) => throw new NotImplementedException();
        public int GetBuffer(out IVsTextLines ppBuffer) => throw new NotImplementedException();
        public int SetBuffer(IVsTextLines pBuffer) => throw new NotImplementedException();
        public IntPtr GetWindowHandle() => throw new NotImplementedException();
        public int GetScrollInfo(int iBar, out int piMinUnit, out int piMaxUnit, out int piVisibleUnits, out int piFirstVisibleUnit) => throw new NotImplementedException();
        public int SetScrollPosition(int iBar, int iFirstVisibleUnit) => throw new NotImplementedException();
        public int AddCommandFilter(IOleCommandTarget pNewCmdTarg, out IOleCommandTarget ppNextCmdTarg) => throw new NotImplementedException();
        public int RemoveCommandFilter(IOleCommandTarget pCmdTarg) => throw new NotImplementedException();
        public int UpdateCompletionStatus(IVsCompletionSet pCompSet, uint dwFlags) => throw new NotImplementedException();
        public int UpdateTipWindow(IVsTipWindow pTipWindow, uint dwFlags) => throw new NotImplementedException();
        public int GetWordExtent(int iLine, int iCol, uint dwFlags, TextSpan[] pSpan) => throw new NotImplementedException();
        public int RestrictViewRange(int iMinLine, int iMaxLine, IVsViewRangeClient pClient) => throw new NotImplementedException();
        public int ReplaceTextOnLine(int iLine, int iStartCol, int iCharsToReplace, string pszNewText, int iNewLen) => throw new NotImplementedException();
        public int GetLineAndColumn(int iPos, out int piLine, out int piIndex) => throw new NotImplementedException();
        public int GetNearestPosition(int iLine, int iCol, out int piPos, out int piVirtualSpaces) => throw new NotImplementedException();
        public int UpdateViewFrameCaption() => throw new NotImplementedException();
        public int CenterColumns(int iLine, int iLeftCol, int iColCount) => throw new NotImplementedException();
        public int EnsureSpanVisible(TextSpan span) => throw new NotImplementedException();
        public int PositionCaretForEditing(int iLine, int cIndentLevels) => throw new NotImplementedException();
        public int GetPointOfLineColumn(int iLine, int iCol, POINT[] ppt) => throw new NotImplementedException();
        public int GetLineHeight(out int piLineHeight) => throw new NotImplementedException();
        public int HighlightMatchingBrace(uint dwFlags, uint cSpans, TextSpan[] rgBaseSpans) => throw new NotImplementedException();
        public int SendExplicitFocus() => throw new NotImplementedException();
        public int SetTopLine(int iBaseLine) => throw new NotImplementedException();
    }
}
