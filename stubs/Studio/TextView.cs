// Stand-in for the management studio's query editor view (IVsTextView, the studio is not
// available here): one per query window, handed to the add-in when the window opens. The add-in
// only passes it around; every member throws.
using System;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.TextManager.Interop;

namespace Studio
{
    public class StudioTextView : IVsTextView
    {
        internal StudioTextView(StudioWindow window) { Window = window; }

        /// <summary>The query window the view shows.</summary>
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
        public int GetSelectionDataObject(out IDataObject ppIDataObject) => throw new NotImplementedException();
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
