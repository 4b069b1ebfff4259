using System;

/// <summary>
/// Values are set once in the constructor; setters are private, so handlers can read the key and
/// limit but never change them. A null key is stored as given.
/// </summary>
internal sealed class CacheEntryArgs : EventArgs
{
    private string key;
    private int limit;
    internal CacheEntryArgs(string aKey, int aLimit) { this.SetKey(aKey); this.SetLimit(aLimit); }
    internal string GetKey() { return key; }
    private void SetKey(string value) { key = value; }
    internal int GetLimit() { return limit; }
    private void SetLimit(int value) { limit = value; }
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
