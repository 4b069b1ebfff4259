/// <summary>The window messages the add-in watches for.</summary>
internal static class WindowMessages
{
    public const int WM_HSCROLL = 0x114;
    public const int WM_VSCROLL = 0x115;
}
