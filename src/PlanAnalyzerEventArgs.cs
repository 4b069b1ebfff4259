using System;

/// <summary>
/// Values are set once in the constructor; setters are private, so handlers can read the text and
/// kind but never change them. A null text is stored as given.
/// </summary>
internal sealed class FilterChangedEventArgs : EventArgs
{
    private string text;
    private int kind;
    internal FilterChangedEventArgs(string text, int kind) { this.SetText(text); this.SetKind(kind); }
    internal string GetText() { return text; }
    private void SetText(string value) { text = value; }
    internal int GetKind() { return kind; }
    private void SetKind(int value) { kind = value; }
}

/// <summary>
/// Node id, index and pinned flag are fixed at construction and read-only to handlers.
/// </summary>
internal sealed class NodeClickedEventArgs : EventArgs
{
    private long nodeId;
    private int index;
    private bool pinned;
    /// <summary>
    /// Omitting the flag leaves the entry unpinned, the same as passing false.
    /// </summary>
    internal NodeClickedEventArgs(long nodeId, int index) : this(nodeId, index, false) { }
    internal NodeClickedEventArgs(long nodeId, int index, bool isPinned)
    {
        this.SetNodeId(nodeId);
        this.SetIndex(index);
        this.SetPinned(isPinned);
    }
    internal long GetNodeId() { return nodeId; }
    private void SetNodeId(long value) { nodeId = value; }
    internal int GetIndex() { return index; }
    private void SetIndex(int value) { index = value; }
    internal bool IsPinned() { return pinned; }
    private void SetPinned(bool value) { pinned = value; }
}
