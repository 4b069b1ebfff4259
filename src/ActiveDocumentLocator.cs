using System;
using System.Windows.Forms;
using EnvDTE;

/// <summary>Finds the text document behind a window or document, and the owner window for dialogs.</summary>
public static class ActiveDocumentLocator
{
    /// <summary>The text document of the window's document; null when it has none.</summary>
    public static TextDocument GetTextDocument(Window window)
    {
        if (window == null)
            return null;
        return GetTextDocument(window.Document);
    }

    public static TextDocument GetTextDocument(Document document)
    {
        if (document == null)
            return null;
        return document.Object("TextDocument") as TextDocument;
    }

    /// <summary>The host's main window, to own the add-in's dialogs.</summary>
    public static IWin32Window MainWindow
    {
        get { return Control.FromHandle(AddinHost.Current.Dte.MainWindow.HWnd); }
    }
}
