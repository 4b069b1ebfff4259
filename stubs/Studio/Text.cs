// Stand-in for the management studio's query editor text as automation objects (EnvDTE): the
// text document of a query window, its selection and its points, over the window's TextBox.
// Lines and offsets are 1-based; a line break ("\r\n" in the text box) counts as one character.
// Members the add-in calls work on the text box; every other member throws.
using System;
using System.Collections.Generic;
using System.Linq;
using EnvDTE;
using EnvDTE80;

namespace Studio
{
    public class StudioTextDocument : TextDocument
    {
        private readonly StudioWindow window;
        private readonly List<WeakReference<StudioTextPoint>> editPoints = new List<WeakReference<StudioTextPoint>>();

        internal StudioTextDocument(StudioWindow window) { this.window = window; Selection = new StudioTextSelection(this); }

        internal System.Windows.Forms.TextBox Box => window.Editor;

        /// <summary>The text with each line break as "\n".</summary>
        internal string Text => Box.Text.Replace("\r\n", "\n");

        /// <summary>0-based offset in Text of a text-box index.</summary>
        internal int FromBox(int index)
        {
            var t = Box.Text; int n = 0;
            for (int i = 0; i < index && i < t.Length; i++, n++) if (t[i] == '\r' && i + 1 < t.Length && t[i + 1] == '\n') i++;
            return n;
        }

        /// <summary>Text-box index of a 0-based offset in Text.</summary>
        internal int ToBox(int offset)
        {
            var t = Box.Text; int i = 0;
            for (int n = 0; n < offset && i < t.Length; n++, i++) if (t[i] == '\r' && i + 1 < t.Length && t[i + 1] == '\n') i++;
            return i;
        }

        internal int LineStart(int pos) => pos <= 0 ? 0 : Text.LastIndexOf('\n', Math.Min(pos, Text.Length) - 1) + 1;
        internal int LineEnd(int pos) { var t = Text; var i = t.IndexOf('\n', Math.Min(pos, t.Length)); return i < 0 ? t.Length : i; }
        internal int LineOf(int pos) { var t = Text; int line = 1; for (int i = 0; i < pos && i < t.Length; i++) if (t[i] == '\n') line++; return line; }
        internal int LineCount => Text.Count(c => c == '\n') + 1;

        /// <summary>0-based offset of a 1-based line and offset, clamped to the text.</summary>
        internal int OffsetOf(int line, int offset)
        {
            var t = Text; int pos = 0;
            for (int l = 1; l < line; l++) { var i = t.IndexOf('\n', pos); if (i < 0) break; pos = i + 1; }
            return Math.Min(pos + Math.Max(0, offset - 1), LineEnd(pos));
        }

        internal string Range(int a, int b) => Text.Substring(Math.Min(a, b), Math.Abs(b - a)).Replace("\n", "\r\n");

        /// <summary>Replaces length characters at start; edit points after the change move with it. Returns the inserted length.</summary>
        internal int Edit(int start, int length, string text)
        {
            text = (text ?? "").Replace("\r\n", "\n").Replace('\r', '\n');
            int anchor = FromBox(Box.SelectionStart), active = FromBox(Box.SelectionStart + Box.SelectedText.Length);
            // The selection moves with the text as in the editor: a point at or after the edit shifts with it.
            int Shift(int p) => p >= start + length ? p - length + text.Length : p > start ? start + text.Length : p;
            // Mono's text box keeps a selection that ends at a line start across a new text and then
            // refuses the next Select, so the selection is emptied first.
            Box.Select(0, 0);
            Box.Text = Text.Remove(start, length).Insert(start, text).Replace("\n", "\r\n");
            Box.Select(ToBox(Shift(anchor)), ToBox(Shift(active)) - ToBox(Shift(anchor)));
            editPoints.RemoveAll(w => !w.TryGetTarget(out _));
            foreach (var w in editPoints)
                if (w.TryGetTarget(out var p) && p.Pos > start) p.Pos = p.Pos >= start + length ? p.Pos - length + text.Length : start;
            return text.Length;
        }

        /// <summary>The sections outlined (folded) so far, as their text.</summary>
        public List<string> Outlines { get; } = new List<string>();

        /// <summary>Keeps the section and names its lines in the status strip, the plain form of a fold.</summary>
        internal void Outline(int a, int b)
        {
            Outlines.Add(Range(a, b));
            window.Host.StatusLabel.Text = $"Outlined lines {LineOf(Math.Min(a, b))}-{LineOf(Math.Max(a, b))}";
        }

        internal StudioTextPoint Point(int pos) => new StudioTextPoint(this, Math.Max(0, Math.Min(pos, Text.Length)));

        internal StudioTextPoint NewEditPoint(int pos) { var p = Point(pos); editPoints.Add(new WeakReference<StudioTextPoint>(p)); return p; }

        public TextPoint StartPoint => Point(0);
        public TextPoint EndPoint => Point(Text.Length);
        public TextSelection Selection { get; }
        public string Language { get => "SQL"; set => throw new NotImplementedException(); }
        public EditPoint CreateEditPoint(TextPoint TextPoint = null) => NewEditPoint(TextPoint == null ? 0 : TextPoint.AbsoluteCharOffset - 1);
        public void ClearBookmarks() => throw new NotImplementedException();
        public bool MarkText(string Pattern, int vsFindOptionsValue) => throw new NotImplementedException();
        public bool ReplacePattern(string Pattern, string Replace, int vsFindOptionsValue, ref TextRanges Tags) => throw new NotImplementedException();
        public bool ReplaceText(string FindText, string ReplaceText, int vsFindOptionsValue) => throw new NotImplementedException();
        public void PrintOut() => throw new NotImplementedException();
        public DTE DTE => throw new NotImplementedException();
        public Document Parent => throw new NotImplementedException();
        public string Type => throw new NotImplementedException();
        public int IndentSize => throw new NotImplementedException();
        public int TabSize => throw new NotImplementedException();
    }

    /// <summary>The selection of the text box, with an anchor and an active end.</summary>
    public class StudioTextSelection : TextSelection
    {
        private readonly StudioTextDocument doc;
        private int anchor, active;

        internal StudioTextSelection(StudioTextDocument doc) { this.doc = doc; }

        private void Sync()
        {
            // The length of SelectedText: Mono's SelectionLength counts two more for a line break in or at the end of the selection.
            int s = doc.FromBox(doc.Box.SelectionStart), e = doc.FromBox(doc.Box.SelectionStart + doc.Box.SelectedText.Length);
            if (Math.Min(anchor, active) != s || Math.Max(anchor, active) != e) { anchor = s; active = e; }
        }

        private void Set(int a, int b)
        {
            anchor = a; active = b;
            int s = doc.ToBox(Math.Min(a, b));
            doc.Box.Select(s, doc.ToBox(Math.Max(a, b)) - s);
        }

        private void MoveTo(int pos, bool extend) { Sync(); Set(extend ? anchor : pos, pos); }
        private int Top { get { Sync(); return Math.Min(anchor, active); } }
        private int Bottom { get { Sync(); return Math.Max(anchor, active); } }

        public string Text { get => doc.Range(Top, Bottom); set => Insert(value); }
        public bool IsEmpty => Top == Bottom;
        public VirtualPoint TopPoint => doc.Point(Top);
        public VirtualPoint BottomPoint => doc.Point(Bottom);
        public VirtualPoint ActivePoint { get { Sync(); return doc.Point(active); } }
        public VirtualPoint AnchorPoint { get { Sync(); return doc.Point(anchor); } }
        public int CurrentLine => ActivePoint.Line;
        public int CurrentColumn => ActivePoint.LineCharOffset;
        public void MoveToLineAndOffset(int Line, int Offset, bool Extend = false) => MoveTo(doc.OffsetOf(Line, Offset), Extend);
        public void MoveToPoint(TextPoint Point, bool Extend = false) => MoveTo(Point.AbsoluteCharOffset - 1, Extend);
        public void EndOfLine(bool Extend = false) { Sync(); MoveTo(doc.LineEnd(active), Extend); }

        /// <summary>Replaces the selection (or inserts at its start or end) and places the selection per vsInsertFlags.</summary>
        public void Insert(string Text, int vsInsertFlagsCollapseToEndValue = 1)
        {
            int flags = vsInsertFlagsCollapseToEndValue, top = Top, bottom = Bottom;
            int at = (flags & (int)vsInsertFlags.vsInsertFlagsInsertAtEnd) != 0 ? bottom : top;
            bool replace = (flags & (int)(vsInsertFlags.vsInsertFlagsInsertAtEnd | vsInsertFlags.vsInsertFlagsInsertAtStart)) == 0;
            int end = at + doc.Edit(at, replace ? bottom - top : 0, Text);
            if ((flags & (int)vsInsertFlags.vsInsertFlagsContainNewText) != 0) Set(at, end);
            else if ((flags & (int)vsInsertFlags.vsInsertFlagsCollapseToStart) != 0) Set(at, at);
            else Set(end, end);
        }
        public void ChangeCase(vsCaseOptions How) => throw new NotImplementedException();
        public void CharLeft(bool Extend, int Count) => throw new NotImplementedException();
        public void CharRight(bool Extend, int Count) => throw new NotImplementedException();
        public void ClearBookmark() => throw new NotImplementedException();
        public void Collapse() => throw new NotImplementedException();
        public void OutlineSection() => throw new NotImplementedException();
        public void Copy() => throw new NotImplementedException();
        public void Cut() => throw new NotImplementedException();
        public void Paste() => throw new NotImplementedException();
        public void Delete(int Count) => throw new NotImplementedException();
        public void DeleteLeft(int Count) => throw new NotImplementedException();
        public void DeleteWhitespace(vsWhitespaceOptions Direction) => throw new NotImplementedException();
        public void StartOfLine(vsStartOfLineOptions Where, bool Extend) => throw new NotImplementedException();
        public void EndOfDocument(bool Extend) => throw new NotImplementedException();
        public void StartOfDocument(bool Extend) => throw new NotImplementedException();
        public bool FindPattern(string Pattern, int vsFindOptionsValue, ref TextRanges Tags) => throw new NotImplementedException();
        public bool ReplacePattern(string Pattern, string Replace, int vsFindOptionsValue, ref TextRanges Tags) => throw new NotImplementedException();
        public bool FindText(string Pattern, int vsFindOptionsValue) => throw new NotImplementedException();
        public bool ReplaceText(string Pattern, string Replace, int vsFindOptionsValue) => throw new NotImplementedException();
        public void GotoLine(int Line, bool Select) => throw new NotImplementedException();
        public void Indent(int Count) => throw new NotImplementedException();
        public void Unindent(int Count) => throw new NotImplementedException();
        public void InsertFromFile(string File) => throw new NotImplementedException();
        public void LineDown(bool Extend, int Count) => throw new NotImplementedException();
        public void LineUp(bool Extend, int Count) => throw new NotImplementedException();
        public void MoveToAbsoluteOffset(int Offset, bool Extend) => throw new NotImplementedException();
        public void NewLine(int Count) => throw new NotImplementedException();
        public void SetBookmark() => throw new NotImplementedException();
        public bool NextBookmark() => throw new NotImplementedException();
        public bool PreviousBookmark() => throw new NotImplementedException();
        public void PadToColumn(int Column) => throw new NotImplementedException();
        public void SmartFormat() => throw new NotImplementedException();
        public void SelectAll() => throw new NotImplementedException();
        public void SelectLine() => throw new NotImplementedException();
        public void SwapAnchor() => throw new NotImplementedException();
        public void Tabify() => throw new NotImplementedException();
        public void Untabify() => throw new NotImplementedException();
        public void WordLeft(bool Extend, int Count) => throw new NotImplementedException();
        public void WordRight(bool Extend, int Count) => throw new NotImplementedException();
        public void Backspace(int Count) => throw new NotImplementedException();
        public void Cancel() => throw new NotImplementedException();
        public void DestructiveInsert(string Text) => throw new NotImplementedException();
        public void MoveTo(int Line, int Column, bool Extend) => throw new NotImplementedException();
        public void MoveToDisplayColumn(int Line, int Column, bool Extend) => throw new NotImplementedException();
        public void PageUp(bool Extend, int Count) => throw new NotImplementedException();
        public void PageDown(bool Extend, int Count) => throw new NotImplementedException();
        public DTE DTE => throw new NotImplementedException();
        public TextDocument Parent => throw new NotImplementedException();
        public int AnchorColumn => throw new NotImplementedException();
        public int BottomLine => throw new NotImplementedException();
        public bool IsActiveEndGreater => throw new NotImplementedException();
        public int TopLine => throw new NotImplementedException();
        public TextPane TextPane => throw new NotImplementedException();
        public vsSelectionMode Mode { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public TextRanges TextRanges => throw new NotImplementedException();
    }

    /// <summary>A text, virtual or edit point: a 0-based offset into the text.</summary>
    public class StudioTextPoint : EditPoint2, VirtualPoint
    {
        private readonly StudioTextDocument doc;
        internal int Pos;

        internal StudioTextPoint(StudioTextDocument doc, int pos) { this.doc = doc; Pos = pos; }

        private int End(object pointOrCount) => pointOrCount is TextPoint p ? p.AbsoluteCharOffset - 1
            : Math.Max(0, Math.Min(Pos + Convert.ToInt32(pointOrCount), doc.Text.Length));

        public int AbsoluteCharOffset => Pos + 1;
        public int Line => doc.LineOf(Pos);
        public int LineCharOffset => Pos - doc.LineStart(Pos) + 1;
        public int LineLength => doc.LineEnd(Pos) - doc.LineStart(Pos);
        public string GetText(object PointOrCount) => doc.Range(Pos, End(PointOrCount));
        /// <summary>The lines from Start up to (not including) ExclusiveEnd, without the last line break.</summary>
        public string GetLines(int Start, int ExclusiveEnd)
        {
            int a = doc.OffsetOf(Start, 1), b = ExclusiveEnd > doc.LineCount ? doc.Text.Length : Math.Max(a, doc.OffsetOf(ExclusiveEnd, 1) - 1);
            return doc.Range(a, b);
        }
        public void Insert(string Text) => Pos += doc.Edit(Pos, 0, Text);
        public void InsertNewLine(int Count = 1) => Insert(new string('\n', Count));
        public void LineDown(int Count = 1) => MoveToLineAndOffset(Math.Min(Line + Count, doc.LineCount), LineCharOffset);
        public void LineUp(int Count = 1) => MoveToLineAndOffset(Math.Max(Line - Count, 1), LineCharOffset);
        public void MoveToLineAndOffset(int Line, int Offset) => Pos = doc.OffsetOf(Line, Offset);
        public void ReplaceText(object PointOrCount, string Text, int Flags)
        {
            int a = Math.Min(Pos, End(PointOrCount)), b = Math.Max(Pos, End(PointOrCount));
            Pos = a;
            doc.Edit(a, b - a, Text);
        }
        public void StartOfDocument() => Pos = 0;
        public void StartOfLine() => Pos = doc.LineStart(Pos);
        public void EndOfLine() => Pos = doc.LineEnd(Pos);
        public EditPoint CreateEditPoint() => doc.NewEditPoint(Pos);
        public bool EqualTo(TextPoint Point) => Point.AbsoluteCharOffset == AbsoluteCharOffset;
        public void OutlineSection(object PointOrCount) => doc.Outline(Pos, End(PointOrCount));
        public bool LessThan(TextPoint Point) => throw new NotImplementedException();
        public bool GreaterThan(TextPoint Point) => throw new NotImplementedException();
        public bool TryToShow(vsPaneShowHow How, object PointOrCount) => throw new NotImplementedException();
        public CodeElement get_CodeElement(vsCMElement Scope) => throw new NotImplementedException();
        public void CharLeft(int Count) => throw new NotImplementedException();
        public void CharRight(int Count) => throw new NotImplementedException();
        public void EndOfDocument() => throw new NotImplementedException();
        public void WordLeft(int Count) => throw new NotImplementedException();
        public void WordRight(int Count) => throw new NotImplementedException();
        public void MoveToPoint(TextPoint Point) => throw new NotImplementedException();
        public void MoveToAbsoluteOffset(int Offset) => throw new NotImplementedException();
        public void SetBookmark() => throw new NotImplementedException();
        public void ClearBookmark() => throw new NotImplementedException();
        public bool NextBookmark() => throw new NotImplementedException();
        public bool PreviousBookmark() => throw new NotImplementedException();
        public void PadToColumn(int Column) => throw new NotImplementedException();
        public void InsertFromFile(string File) => throw new NotImplementedException();
        public void Copy(object PointOrCount, bool Append) => throw new NotImplementedException();
        public void Cut(object PointOrCount, bool Append) => throw new NotImplementedException();
        public void Delete(object PointOrCount) => throw new NotImplementedException();
        public void Paste() => throw new NotImplementedException();
        public bool ReadOnly(object PointOrCount) => throw new NotImplementedException();
        public bool FindPattern(string Pattern, int vsFindOptionsValue, ref EditPoint EndPoint, ref TextRanges Tags) => throw new NotImplementedException();
        public bool ReplacePattern(TextPoint Point, string Pattern, string Replace, int vsFindOptionsValue, ref TextRanges Tags) => throw new NotImplementedException();
        public void Indent(TextPoint Point, int Count) => throw new NotImplementedException();
        public void Unindent(TextPoint Point, int Count) => throw new NotImplementedException();
        public void SmartFormat(TextPoint Point) => throw new NotImplementedException();
        public void ChangeCase(object PointOrCount, vsCaseOptions How) => throw new NotImplementedException();
        public void DeleteWhitespace(vsWhitespaceOptions Direction) => throw new NotImplementedException();
        public DTE DTE => throw new NotImplementedException();
        public TextDocument Parent => throw new NotImplementedException();
        public int DisplayColumn => throw new NotImplementedException();
        public bool AtEndOfDocument => throw new NotImplementedException();
        public bool AtStartOfDocument => throw new NotImplementedException();
        public bool AtEndOfLine => throw new NotImplementedException();
        public bool AtStartOfLine => throw new NotImplementedException();
        public int VirtualCharOffset => throw new NotImplementedException();
        public int VirtualDisplayColumn => throw new NotImplementedException();
    }
}
