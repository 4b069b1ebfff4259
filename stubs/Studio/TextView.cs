// Stand-in for the management studio's text view of a query window (IVsTextView): the command
// filters an add-in adds to it, which see the editor's typing commands (Tab, Enter and the other
// keys as typed characters) before the text box does, the caret, and the view's text buffer
// (IVsTextLines: 0-based lines and indexes over the window's text). Members the add-in calls work;
// every other member throws.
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
        private readonly StudioTextDocument document;
        private readonly StudioTextLines lines;

        internal StudioTextView(StudioTextDocument document)
        {
            this.document = document;
            lines = new StudioTextLines(document);
            document.Box.KeyDown += (s, e) => { if (PressKey(e.KeyData)) e.SuppressKeyPress = e.Handled = true; };
        }

        /// <summary>A key typed in the window (Tab, Enter, else a typed character): the filters see it, the last added first; true when one took it.</summary>
        public bool PressKey(Keys key)
        {
            uint command = key == Keys.Tab ? 4u : key == Keys.Enter ? 3u : 1u;
            var group = EditorCommands;
            return filters.Count > 0 && filters[filters.Count - 1].Exec(ref group, command, 0, IntPtr.Zero, IntPtr.Zero) == 0;
        }

        public int GetCaretPos(out int piLine, out int piColumn)
        {
            var caret = document.Selection.ActivePoint;
            piLine = caret.Line - 1;
            piColumn = caret.LineCharOffset - 1;
            return 0;
        }

        public int GetBuffer(out IVsTextLines ppBuffer)
        {
            ppBuffer = lines;
            return 0;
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

    public class StudioTextLines : IVsTextLines
    {
        private readonly StudioTextDocument document;

        internal StudioTextLines(StudioTextDocument document) { this.document = document; }

        private int Offset(int line, int index) => document.OffsetOf(line + 1, index + 1);

        public int GetLineText(int iStartLine, int iStartIndex, int iEndLine, int iEndIndex, out string pbstrBuf)
        {
            pbstrBuf = document.Range(Offset(iStartLine, iStartIndex), Offset(iEndLine, iEndIndex));
            return 0;
        }

        public int GetLineCount(out int piLineCount)
        {
            piLineCount = document.LineCount;
            return 0;
        }

        public int GetLengthOfLine(int iLine, out int piLength)
        {
            piLength = document.LineEnd(Offset(iLine, 0)) - Offset(iLine, 0);
            return 0;
        }

        public int CreateEditPoint(int iLine, int iIndex, out object ppEditPoint)
        {
            ppEditPoint = document.NewEditPoint(Offset(iLine, iIndex));
            return 0;
        }

        public int AdviseTextLinesEvents(IVsTextLinesEvents pSink, out uint pdwCookie) => throw new NotImplementedException();
        public int CanReplaceLines(int iStartLine, int iStartIndex, int iEndLine, int iEndIndex, int iNewLen) => throw new NotImplementedException();
        public int CopyLineText(int iStartLine, int iStartIndex, int iEndLine, int iEndIndex, IntPtr pszBuf, ref int pcchBuf) => throw new NotImplementedException();
        public int CreateLineMarker(int iMarkerType, int iStartLine, int iStartIndex, int iEndLine, int iEndIndex, IVsTextMarkerClient pClient, IVsTextLineMarker[] ppMarker) => throw new NotImplementedException();
        public int CreateTextPoint(int iLine, int iIndex, out object ppTextPoint) => throw new NotImplementedException();
        public int EnumMarkers(int iStartLine, int iStartIndex, int iEndLine, int iEndIndex, int iMarkerType, uint dwFlags, out IVsEnumLineMarkers ppEnum) => throw new NotImplementedException();
        public int FindMarkerByLineIndex(int iMarkerType, int iStartingLine, int iStartingIndex, uint dwFlags, out IVsTextLineMarker ppMarker) => throw new NotImplementedException();
        public int GetLanguageServiceID(out Guid pguidLangService) => throw new NotImplementedException();
        public int GetLastLineIndex(out int piLine, out int piIndex) => throw new NotImplementedException();
        public int GetLineData(int iLine, LINEDATA[] pLineData, MARKERDATA[] pMarkerData) => throw new NotImplementedException();
        public int GetLineDataEx(uint dwFlags, int iLine, int iStartIndex, int iEndIndex, LINEDATAEX[] pLineData, MARKERDATA[] pMarkerData) => throw new NotImplementedException();
        public int GetLineIndexOfPosition(int iPosition, out int piLine, out int piColumn) => throw new NotImplementedException();
        public int GetMarkerData(int iTopLine, int iBottomLine, MARKERDATA[] pMarkerData) => throw new NotImplementedException();
        public int GetPairExtents(TextSpan[] pSpanIn, TextSpan[] pSpanOut) => throw new NotImplementedException();
        public int GetPositionOfLine(int iLine, out int piPosition) => throw new NotImplementedException();
        public int GetPositionOfLineIndex(int iLine, int iIndex, out int piPosition) => throw new NotImplementedException();
        public int GetSize(out int piLength) => throw new NotImplementedException();
        public int GetStateFlags(out uint pdwReadOnlyFlags) => throw new NotImplementedException();
        public int GetUndoManager(out IOleUndoManager ppUndoManager) => throw new NotImplementedException();
        public int IVsTextLinesReserved1(int iLine, LINEDATA[] pLineData, int fAttributes) => throw new NotImplementedException();
        public int InitializeContent(string pszText, int iLength) => throw new NotImplementedException();
        public int LockBuffer() => throw new NotImplementedException();
        public int LockBufferEx(uint dwFlags) => throw new NotImplementedException();
        public int ReleaseLineData(LINEDATA[] pLineData) => throw new NotImplementedException();
        public int ReleaseLineDataEx(LINEDATAEX[] pLineData) => throw new NotImplementedException();
        public int ReleaseMarkerData(MARKERDATA[] pMarkerData) => throw new NotImplementedException();
        public int Reload(int fUndoable) => throw new NotImplementedException();
        public int ReloadLines(int iStartLine, int iStartIndex, int iEndLine, int iEndIndex, IntPtr pszText, int iNewLen, TextSpan[] pChangedSpan) => throw new NotImplementedException();
        public int ReplaceLines(int iStartLine, int iStartIndex, int iEndLine, int iEndIndex, IntPtr pszText, int iNewLen, TextSpan[] pChangedSpan) => throw new NotImplementedException();
        public int ReplaceLinesEx(uint dwFlags, int iStartLine, int iStartIndex, int iEndLine, int iEndIndex, IntPtr pszText, int iNewLen, TextSpan[] pChangedSpan) => throw new NotImplementedException();
        public int Reserved1() => throw new NotImplementedException();
        public int Reserved10() => throw new NotImplementedException();
        public int Reserved2() => throw new NotImplementedException();
        public int Reserved3() => throw new NotImplementedException();
        public int Reserved4() => throw new NotImplementedException();
        public int Reserved5() => throw new NotImplementedException();
        public int Reserved6() => throw new NotImplementedException();
        public int Reserved7() => throw new NotImplementedException();
        public int Reserved8() => throw new NotImplementedException();
        public int Reserved9() => throw new NotImplementedException();
        public int SetLanguageServiceID(ref Guid guidLangService) => throw new NotImplementedException();
        public int SetStateFlags(uint dwReadOnlyFlags) => throw new NotImplementedException();
        public int UnadviseTextLinesEvents(uint dwCookie) => throw new NotImplementedException();
        public int UnlockBuffer() => throw new NotImplementedException();
        public int UnlockBufferEx(uint dwFlags) => throw new NotImplementedException();
    }
}
