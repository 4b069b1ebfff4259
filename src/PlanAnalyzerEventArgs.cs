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
/// Expiry, hit count and pinned flag are fixed at construction and read-only to handlers.
/// </summary>
internal sealed class ExpiringEntryArgs : EventArgs
{
    private long expiry;
    private int hits;
    private bool pinned;
    /// <summary>
    /// Omitting the flag leaves the entry unpinned, the same as passing false.
    /// </summary>
    internal ExpiringEntryArgs(long anExpiry, int aHits) : this(anExpiry, aHits, false) { }
    internal ExpiringEntryArgs(long anExpiry, int aHits, bool isPinned)
    {
        this.SetExpiry(anExpiry);
        this.SetHits(aHits);
        this.SetPinned(isPinned);
    }
    internal long GetExpiry() { return expiry; }
    private void SetExpiry(long value) { expiry = value; }
    internal int GetHits() { return hits; }
    private void SetHits(int value) { hits = value; }
    internal bool IsPinned() { return pinned; }
    private void SetPinned(bool value) { pinned = value; }
}
