/*
 * Subclasses the tree view's native window to catch scroll messages and repaint the strip panel,
 * because scrolling moves node bounds without raising a TreeView event.
 */
using PostSharp.Aspects;
using System;
using System.Windows.Forms;

internal sealed partial class ObjectTreeHost
{
    private class TreeHandleWindow : NativeWindow
    {
        private ColorStripPanel _panel;

        public TreeHandleWindow(IntPtr windowHandle, ColorStripPanel panel)
        {
            _panel = panel;
            this.AssignHandle(windowHandle);
        }


        protected override void WndProc(ref Message m)
        {
            // Base handling runs first, so the tree has already scrolled when the strips are
            // redrawn.
            base.WndProc(ref m);

            switch (m.Msg)
            {
                case WindowMessages.WM_HSCROLL:
                case WindowMessages.WM_VSCROLL:
                    _panel.Refresh(); 
                break;
            }
        }
    }
}
