// Stand-in for the management studio's text view of a query window (IVsTextView): the command
// filters an add-in adds to it, which see the editor's typing commands (Tab and Enter) before the
// text box does. Members the add-in calls work; every other member throws.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.TextManager.Interop;

namespace Studio
{
    public class StudioTextView : IVsTextView, IOleCommandTarget
    {
        private static readonly Guid EditorCommands = new Guid("1496A755-94DE-11D0-8C3F-00C04FC2AAE2");
        private readonly List<IOleCommandTarget> filters = new List<IOleCommandTarget>();

        internal StudioTextView(TextBox editor)
        {
            editor.KeyDown += (s, e) => { if (PressKey(e.KeyData)) e.SuppressKeyPress = e.Handled = true; };
        }

        /// <summary>Tab or Enter typed in the window: the filters see it, the last added first; true when one took it.</summary>
        public bool PressKey(Keys key)
        {
            uint command = key == Keys.Tab ? 4u : key == Keys.Enter ? 3u : 0u;
            var group = EditorCommands;
            return command != 0 && filters.Count > 0 && filters[filters.Count - 1].Exec(ref group, command, 0, IntPtr.Zero, IntPtr.Zero) == 0;
        }

        public int AddCommandFilter(IOleCommandTarget pNewCmdTarg, out IOleCommandTarget ppNextCmdTarg)
        {
            ppNextCmdTarg = filters.Count > 0 ? filters[filters.Count - 1] : this;
            filters.Add(pNewCmdTarg);
            return 0;
        }

        public int RemoveCommandFilter(IOleCommandTarget pCmdTarg) => filters.Remove(pCmdTarg) ? 0 : -1;

        /// <summary>The text box itself, last in the chain: it types the key (OLECMDERR_E_NOTSUPPORTED).</summary>
        int IOleCommandTarget.Exec(ref Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, IntPtr pvaIn, IntPtr pvaOut) => unchecked((int)0x80040100);
        int IOleCommandTarget.QueryStatus(ref Guid pguidCmdGroup, uint cCmds, OLECMD[] prgCmds, IntPtr pCmdText) => throw new NotImplementedException();
        public int CenterColumns(int iLine, int iLeftCol, int iColCount) => throw new NotImplementedException();
        public int CenterLines(int iTopLine, int iCount) => throw new NotImplementedException();
        public int ClearSelection(int fMoveToAnchor) => throw new NotImplementedException();
        public int CloseView() => throw new NotImplementedException();
        public int EnsureSpanVisible(TextSpan span) => throw new NotImplementedException();
        public int GetBuffer(out IVsTextLines ppBuffer) => throw new NotImplementedException();
        public int GetCaretPos(out int piLine, out int piColumn) => throw new NotImplementedException();
        public int GetLineAndColumn(int iPos, out int piLine, out int piIndex) => throw new NotImplementedException();
        public int GetLineHeight(out int piLineHeight) => throw new NotImplementedException();
        public int GetNearestPosition(int iLine, int iCol, out int piPos, out int piVirtualSpaces) => throw new NotImplementedException();
        public int GetPointOfLineColumn(int iLine, int iCol, Microsoft.VisualStudio.OLE.Interop.POINT[] ppt) => throw new NotImplementedException();
        public int GetScrollInfo(int iBar, out int piMinUnit, out int piMaxUnit, out int piVisibleUnits, out int piFirstVisibleUnit) => throw new NotImplementedException();
        public int GetSelectedText(out string pbstrText) => throw new NotImplementedException();
        public int GetSelection(out int piAnchorLine, out int piAnchorCol, out int piEndLine, out int piEndCol) => throw new NotImplementedException();
        public int GetSelectionDataObject(out Microsoft.VisualStudio.OLE.Interop.IDataObject ppIDataObject) => throw new NotImplementedException();
        public TextSelMode GetSelectionMode() => throw new NotImplementedException();
        public int GetSelectionSpan(TextSpan[] pSpan) => throw new NotImplementedException();
        public int GetTextStream(int iTopLine, int iTopCol, int iBottomLine, int iBottomCol, out string pbstrText) => throw new NotImplementedException();
        public IntPtr GetWindowHandle() => throw new NotImplementedException();
        public int GetWordExtent(int iLine, int iCol, uint dwFlags, TextSpan[] pSpan) => throw new NotImplementedException();
        public int HighlightMatchingBrace(uint dwFlags, uint cSpans, TextSpan[] rgBaseSpans) => throw new NotImplementedException();
        public int Initialize(IVsTextLines pBuffer, IntPtr hwndParent, uint InitFlags, INITVIEW[] pInitView) => throw new NotImplementedException();
        public int PositionCaretForEditing(int iLine, int cIndentLevels) => throw new NotImplementedException();
        public int ReplaceTextOnLine(int iLine, int iStartCol, int iCharsToReplace, string pszNewText, int iNewLen) => throw new NotImplementedException();
        public int RestrictViewRange(int iMinLine, int iMaxLine, IVsViewRangeClient pClient) => throw new NotImplementedException();
        public int SendExplicitFocus() => throw new NotImplementedException();
        public int SetBuffer(IVsTextLines pBuffer) => throw new NotImplementedException();
        public int SetCaretPos(int iLine, int iColumn) => throw new NotImplementedException();
        public int SetScrollPosition(int iBar, int iFirstVisibleUnit) => throw new NotImplementedException();
        public int SetSelection(int iAnchorLine, int iAnchorCol, int iEndLine, int iEndCol) => throw new NotImplementedException();
        public int SetSelectionMode(TextSelMode iSelMode) => throw new NotImplementedException();
        public int SetTopLine(int iBaseLine) => throw new NotImplementedException();
        public int UpdateCompletionStatus(IVsCompletionSet pCompSet, uint dwFlags) => throw new NotImplementedException();
        public int UpdateTipWindow(IVsTipWindow pTipWindow, uint dwFlags) => throw new NotImplementedException();
        public int UpdateViewFrameCaption() => throw new NotImplementedException();
    }
}
