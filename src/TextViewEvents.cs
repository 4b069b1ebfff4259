using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.TextManager.Interop;

/// <summary>
/// The host's text views: the views the studio opens, and the editor commands typed in the views
/// the add-in listens to: a view whose scroll info changes is listened to, one that loses the
/// focus no longer.
/// </summary>
public class TextViewEvents
{
    public delegate bool ViewHandler(IVsTextView view);
    public delegate bool KeyHandler(uint command, IVsTextView view);
    public delegate bool EditorCommandHandler(VSConstants.VSStd2KCmdID command, IVsTextView view, IntPtr pvaOut);

    /// <summary>The group of the editor's typing commands (VSStd2K); TAB is 4, RETURN is 3.</summary>
    public static readonly Guid EditorCommands = new Guid("1496A755-94DE-11D0-8C3F-00C04FC2AAE2");

    private readonly Dictionary<IVsTextView, KeyFilter> filters = new Dictionary<IVsTextView, KeyFilter>();

    public TextViewEvents()
    {
        StudioServices.Current.TextViewCreated += view => ViewCreated?.Invoke(view);
    }

    public event ViewHandler ViewCreated;

    /// <summary>An editor command typed in a view listened to; a handler that returns true has taken it.</summary>
    public event KeyHandler KeyTyped;

    /// <summary>The same commands as the editor's command ids, with the output argument; after KeyTyped.</summary>
    public event EditorCommandHandler EditorCommandTyped;

    public bool OnChangeScrollInfo(IVsTextView view)
    {
        if (filters.ContainsKey(view))
            return false;
        KeyFilter filter = new KeyFilter(this, view);
        view.AddCommandFilter(filter, out filter.Next);
        filters.Add(view, filter);
        return true;
    }

    public bool OnKillFocus(IVsTextView view)
    {
        if (!filters.ContainsKey(view))
            return false;
        view.RemoveCommandFilter(filters[view]);
        return filters.Remove(view);
    }

    private class KeyFilter : IOleCommandTarget
    {
        private readonly TextViewEvents events;
        private readonly IVsTextView view;
        public IOleCommandTarget Next;

        public KeyFilter(TextViewEvents events, IVsTextView view)
        {
            this.events = events;
            this.view = view;
        }

        public int Exec(ref Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, IntPtr pvaIn, IntPtr pvaOut)
        {
            if (pguidCmdGroup == EditorCommands && events.KeyTyped != null
                && events.KeyTyped.GetInvocationList().Cast<KeyHandler>().Any(handler => handler(nCmdID, view)))
                return 0;
            if (pguidCmdGroup == EditorCommands && events.EditorCommandTyped != null
                && events.EditorCommandTyped.GetInvocationList().Cast<EditorCommandHandler>().Any(handler => handler((VSConstants.VSStd2KCmdID)nCmdID, view, pvaOut)))
                return 0;
            return Next.Exec(ref pguidCmdGroup, nCmdID, nCmdexecopt, pvaIn, pvaOut);
        }

        public int QueryStatus(ref Guid pguidCmdGroup, uint cCmds, OLECMD[] prgCmds, IntPtr pCmdText)
        {
            return Next.QueryStatus(ref pguidCmdGroup, cCmds, prgCmds, pCmdText);
        }
    }
}
