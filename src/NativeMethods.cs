using System;
using System.Runtime.InteropServices;

/// <summary>
/// Window calls for a borderless form dragged by its surface: release the mouse capture, then send
/// the caption-drag message. Where the system has no user32 (Mono on Linux) both do nothing, and the
/// form stays where it is.
/// </summary>
public static class NativeMethods
{
    [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
    private static extern bool NativeReleaseCapture();

    [DllImport("user32.dll", EntryPoint = "SendMessage")]
    private static extern IntPtr NativeSendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

    [DllImport("user32.dll", EntryPoint = "SendMessage")]
    private static extern IntPtr NativeSendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

    public static bool ReleaseCapture()
    {
        try
        {
            return NativeReleaseCapture();
        }
        catch (DllNotFoundException)
        {
            return false;
        }
    }

    public static IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
    {
        try
        {
            return NativeSendMessage(hWnd, msg, wParam, lParam);
        }
        catch (DllNotFoundException)
        {
            return IntPtr.Zero;
        }
    }

    public static IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
    {
        try
        {
            return NativeSendMessage(hWnd, msg, wParam, lParam);
        }
        catch (DllNotFoundException)
        {
            return IntPtr.Zero;
        }
    }
}
