/// <summary>
/// Supplies a WinForms context menu whose commands take a string from the control the menu was
/// opened on and either put it on the clipboard or write it into a document through the EnvDTE
/// automation model. The text can be prepended, appended, inserted at the caret, or made to replace
/// the whole document. Each command handler gets its string through GetSelectedText; the two
/// replace commands go through ReplaceDocumentText, while the insert commands edit the TextDocument
/// themselves. Every method except the constructors and Dispose is wrapped by a matching aspect
/// from EditorContextMenuAspects: OnEntry runs first, OnException decides through FlowBehavior
/// whether a failure is swallowed or rethrown, and OnExit runs in a finally block. The static
/// constructor initializes those aspects before the first instance is built.
/// </summary>
internal sealed class EditorContextMenu:
    global::System.Windows.Forms.ContextMenuStrip
{
    /// <summary>
    /// The six menu items are created and wired to their click handlers in InitializeComponent, and
    /// they are added to the menu in the order they are declared here.
    /// </summary>
    private global::System.Windows.Forms.ToolStripMenuItem copyToClipboardMenuItem;
    private global::System.Windows.Forms.ToolStripMenuItem replaceWindowTextMenuItem;
    private global::System.Windows.Forms.ToolStripMenuItem insertAtStartMenuItem;
    private global::System.Windows.Forms.ToolStripMenuItem insertAtEndMenuItem;
    private global::System.Windows.Forms.ToolStripMenuItem insertAtCursorMenuItem;
    private global::System.Windows.Forms.ToolStripMenuItem replaceActiveDocumentMenuItem;
    /// <summary>
    /// Holds designer components; it is created in InitializeComponent and disposed in Dispose,
    /// while the menu items themselves live in Items.
    /// </summary>
    private global::System.ComponentModel.IContainer components;
    public EditorContextMenu()
    {
        // The aspects used here are already initialized because the static constructor runs before
        // this instance constructor.
        InitializeComponent();
    }
    private void CopyToClipboardClick(
        object sender,
        global::System.EventArgs e)
    {
        // args carries the handler's arguments to the aspect and back; OnException can set
        // FlowBehavior or replace args.Exception, and the catch block below acts on both.
        global::PostSharp.Aspects.MethodExecutionArgs args;
        global::PostSharp.Aspects.Internals.Arguments<object, global::System.EventArgs>
            arguments;
        arguments = new global::PostSharp.Aspects.Internals.Arguments<object,
            global::System.EventArgs>();
        arguments.Arg0 = sender;
        arguments.Arg1 = e;
        args = new global::PostSharp.Aspects.MethodExecutionArgs(null, arguments);
        // OnEntry is called outside the try, so if it throws, neither OnException nor OnExit runs
        // for this call.
        global::EditorContextMenuAspects.CopyToClipboardClickAspect.OnEntry(args);
        try
        {
            // The full string from GetSelectedText goes to the clipboard as it is, with no check
            // for null or empty.
            global::System.Windows.Forms.Clipboard.SetText(this.GetSelectedText());
        }
        catch(global::System.Exception exception)
        {
            args.Exception = exception;
            global::EditorContextMenuAspects.CopyToClipboardClickAspect.OnException(args);
            // Continue and Return both clear the exception and let the handler end normally, so
            // the click fails silently. ThrowException throws whatever args.Exception holds now,
            // which OnException may have replaced. Any other value rethrows the original exception
            // with throw;, which keeps its stack trace.
            switch(args.FlowBehavior)
            {
            case global::PostSharp.Aspects.FlowBehavior.Continue:
            case global::PostSharp.Aspects.FlowBehavior.Return:
                args.Exception = null;
                break;
            case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                throw args.Exception;
            default:
                throw;
            }
        }
        finally
        {
            // Runs on every path out of the try, including a rethrow, and always after OnException
            // has run.
            global::EditorContextMenuAspects.CopyToClipboardClickAspect.OnExit(args);
        }
    }
    /// <summary>
    /// Replaces the entire text of the active window's document with the string from
    /// GetSelectedText.
    /// </summary>
    private void ReplaceWindowTextClick(
        object sender,
        global::System.EventArgs e)
    {
        global::PostSharp.Aspects.MethodExecutionArgs args;
        string text;
        global::PostSharp.Aspects.Internals.Arguments<object, global::System.EventArgs>
            arguments;
        global::EnvDTE.Window window;
        arguments = new global::PostSharp.Aspects.Internals.Arguments<object,
            global::System.EventArgs>();
        arguments.Arg0 = sender;
        arguments.Arg1 = e;
        args = new global::PostSharp.Aspects.MethodExecutionArgs(null, arguments);
        global::EditorContextMenuAspects.ReplaceWindowTextClickAspect.OnEntry(args);
        try
        {
            // The string is read before the window is looked up, so GetSelectedText and its aspect
            // run even when no window is found.
            text = this.GetSelectedText();
            // The target is the window of the active document; when there is none, nothing is
            // replaced and no error is raised.
            window = global::DiagnosticsHost.ActiveDocumentSource.GetActiveWindow();
            if(window != null)
            {
                // The shared helper also does nothing when window.Document is null or cannot be
                // turned into a TextDocument.
                this.ReplaceDocumentText(text, window.Document);
            }
        }
        catch(global::System.Exception exception)
        {
            args.Exception = exception;
            global::EditorContextMenuAspects.ReplaceWindowTextClickAspect.OnException(args);
            switch(args.FlowBehavior)
            {
            case global::PostSharp.Aspects.FlowBehavior.Continue:
            case global::PostSharp.Aspects.FlowBehavior.Return:
                args.Exception = null;
                break;
            case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                throw args.Exception;
            default:
                throw;
            }
        }
        finally
        {
            global::EditorContextMenuAspects.ReplaceWindowTextClickAspect.OnExit(args);
        }
    }
    /// <summary>
    /// Prepends the string as a new first line of the active document.
    /// </summary>
    private void InsertAtStartClick(
        object sender,
        global::System.EventArgs e)
    {
        global::PostSharp.Aspects.MethodExecutionArgs args;
        global::PostSharp.Aspects.Internals.Arguments<object, global::System.EventArgs>
            arguments;
        global::EnvDTE.TextDocument textDocument;
        string text;
        arguments = new global::PostSharp.Aspects.Internals.Arguments<object,
            global::System.EventArgs>();
        arguments.Arg0 = sender;
        arguments.Arg1 = e;
        args = new global::PostSharp.Aspects.MethodExecutionArgs(null, arguments);
        global::EditorContextMenuAspects.InsertAtStartClickAspect.OnEntry(args);
        try
        {
            // The inner try holds the exception handling and the outer one only the finally with
            // OnExit, which gives the same order of aspect calls as the single try in the other
            // handlers.
            try
            {
                // Only documents that ActiveDocumentLocator.GetTextDocument can turn into a
                // TextDocument are edited; for any other kind of document the click does nothing.
                textDocument = global::ActiveDocumentLocator.GetTextDocument(global::ShellServices.Dte.ActiveDocument);
                if(textDocument != null)
                {
                    text = this.GetSelectedText();
                    // The newline is appended so the old first line is pushed down. For example, a
                    // document "abc" with text "x" becomes "x", a newline, then "abc". If
                    // GetSelectedText returned null after a swallowed exception, concatenation
                    // treats it as empty, so only the newline is inserted.
                    textDocument.StartPoint.CreateEditPoint().Insert(text +
                        global::System.Environment.NewLine);
                }
            }
            catch(global::System.Exception exception)
            {
                args.Exception = exception;
                global::EditorContextMenuAspects.InsertAtStartClickAspect.OnException(args);
                switch(args.FlowBehavior)
                {
                case global::PostSharp.Aspects.FlowBehavior.Continue:
                case global::PostSharp.Aspects.FlowBehavior.Return:
                    args.Exception = null;
                    break;
                case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
                }
            }
        }
        finally
        {
            global::EditorContextMenuAspects.InsertAtStartClickAspect.OnExit(args);
        }
    }
    /// <summary>
    /// Appends the string as a new last line of the active document.
    /// </summary>
    private void InsertAtEndClick(
        object sender,
        global::System.EventArgs e)
    {
        global::PostSharp.Aspects.MethodExecutionArgs args;
        global::PostSharp.Aspects.Internals.Arguments<object, global::System.EventArgs>
            arguments;
        global::EnvDTE.TextDocument textDocument;
        string text;
        arguments = new global::PostSharp.Aspects.Internals.Arguments<object,
            global::System.EventArgs>();
        arguments.Arg0 = sender;
        arguments.Arg1 = e;
        args = new global::PostSharp.Aspects.MethodExecutionArgs(null, arguments);
        global::EditorContextMenuAspects.InsertAtEndClickAspect.OnEntry(args);
        try
        {
            try
            {
                textDocument = global::ActiveDocumentLocator.GetTextDocument(global::ShellServices.Dte.ActiveDocument);
                if(textDocument != null)
                {
                    text = this.GetSelectedText();
                    // The newline goes before the text so the text starts on a new line. For
                    // example, "abc" with "x" becomes "abc", a newline, then "x".
                    textDocument.EndPoint.CreateEditPoint().Insert(
                        global::System.Environment.NewLine + text);
                }
            }
            catch(global::System.Exception exception)
            {
                args.Exception = exception;
                global::EditorContextMenuAspects.InsertAtEndClickAspect.OnException(args);
                switch(args.FlowBehavior)
                {
                case global::PostSharp.Aspects.FlowBehavior.Continue:
                case global::PostSharp.Aspects.FlowBehavior.Return:
                    args.Exception = null;
                    break;
                case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
                }
            }
        }
        finally
        {
            global::EditorContextMenuAspects.InsertAtEndClickAspect.OnExit(args);
        }
    }
    /// <summary>
    /// Inserts the string at the editor caret of the active document, without adding a newline.
    /// </summary>
    private void InsertAtCursorClick(
        object sender,
        global::System.EventArgs e)
    {
        global::PostSharp.Aspects.MethodExecutionArgs args;
        global::PostSharp.Aspects.Internals.Arguments<object, global::System.EventArgs>
            arguments;
        global::EnvDTE.TextDocument textDocument;
        string text;
        arguments = new global::PostSharp.Aspects.Internals.Arguments<object,
            global::System.EventArgs>();
        arguments.Arg0 = sender;
        arguments.Arg1 = e;
        args = new global::PostSharp.Aspects.MethodExecutionArgs(null, arguments);
        global::EditorContextMenuAspects.InsertAtCursorClickAspect.OnEntry(args);
        try
        {
            try
            {
                textDocument = global::ActiveDocumentLocator.GetTextDocument(global::ShellServices.Dte.ActiveDocument);
                if(textDocument != null)
                {
                    text = this.GetSelectedText();
                    // Where this edit point starts does not matter, because the next call moves it
                    // to the caret.
                    global::EnvDTE.EditPoint editPoint =
                        textDocument.CreateEditPoint(null);
                    // CurrentLine and CurrentColumn give the active point of the editor selection,
                    // both counted from 1, so the text is inserted where the caret stands.
                    editPoint.MoveToLineAndOffset(textDocument.Selection.CurrentLine,
                        textDocument.Selection.CurrentColumn);
                    editPoint.Insert(text);
                }
            }
            catch(global::System.Exception exception)
            {
                args.Exception = exception;
                global::EditorContextMenuAspects.InsertAtCursorClickAspect.OnException(args);
                switch(args.FlowBehavior)
                {
                case global::PostSharp.Aspects.FlowBehavior.Continue:
                case global::PostSharp.Aspects.FlowBehavior.Return:
                    args.Exception = null;
                    break;
                case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
                }
            }
        }
        finally
        {
            global::EditorContextMenuAspects.InsertAtCursorClickAspect.OnExit(args);
        }
    }
    /// <summary>
    /// Replaces the entire text of the DTE's active document with the string from GetSelectedText.
    /// </summary>
    private void ReplaceActiveDocumentClick(
        object sender,
        global::System.EventArgs e)
    {
        string text;
        global::PostSharp.Aspects.MethodExecutionArgs args;
        global::PostSharp.Aspects.Internals.Arguments<object, global::System.EventArgs>
            arguments;
        arguments = new global::PostSharp.Aspects.Internals.Arguments<object,
            global::System.EventArgs>();
        arguments.Arg0 = sender;
        arguments.Arg1 = e;
        args = new global::PostSharp.Aspects.MethodExecutionArgs(null, arguments);
        global::EditorContextMenuAspects.ReplaceActiveDocumentClickAspect.OnEntry(args);
        try
        {
            try
            {
                text = this.GetSelectedText();
                // Takes the DTE's ActiveDocument directly, where ReplaceWindowTextClick goes
                // through the active window; a null document is handled by the helper's null
                // check.
                this.ReplaceDocumentText(text, global::ShellServices.Dte.ActiveDocument);
            }
            catch(global::System.Exception exception)
            {
                args.Exception = exception;
                global::EditorContextMenuAspects.ReplaceActiveDocumentClickAspect.OnException(args);
                switch(args.FlowBehavior)
                {
                case global::PostSharp.Aspects.FlowBehavior.Continue:
                case global::PostSharp.Aspects.FlowBehavior.Return:
                    args.Exception = null;
                    break;
                case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
                }
            }
        }
        finally
        {
            global::EditorContextMenuAspects.ReplaceActiveDocumentClickAspect.OnExit(args);
        }
    }
    /// <summary>
    /// Overwrites the entire text of document with text in one ReplaceText call over the range from
    /// StartPoint to EndPoint, using flags read from EmbeddedResourceReader. A null document, or
    /// one that GetTextDocument cannot convert, is left untouched without error. Failures go to
    /// ReplaceDocumentTextAspect, and when its FlowBehavior swallows them, the calling handler sees
    /// a normal return.
    /// </summary>
    private void ReplaceDocumentText(
        string text,
        global::EnvDTE.Document document)
    {
        global::PostSharp.Aspects.MethodExecutionArgs args;
        global::PostSharp.Aspects.Internals.Arguments<string, global::EnvDTE.Document>
            arguments;
        global::EnvDTE.TextDocument textDocument;
        arguments = new global::PostSharp.Aspects.Internals.Arguments<string,
            global::EnvDTE.Document>();
        arguments.Arg0 = text;
        arguments.Arg1 = document;
        args = new global::PostSharp.Aspects.MethodExecutionArgs(null, arguments);
        global::EditorContextMenuAspects.ReplaceDocumentTextAspect.OnEntry(args);
        try
        {
            if (document != null)
            {
                textDocument = global::ActiveDocumentLocator.GetTextDocument(document);
                if (textDocument != null)
                {
                    textDocument.StartPoint.CreateEditPoint().ReplaceText(
                        textDocument.EndPoint, text,
                        global::EmbeddedResourceReader.GetIntValue(33));
                }
            }
        }
        catch(global::System.Exception exception)
        {
            args.Exception = exception;
            global::EditorContextMenuAspects.ReplaceDocumentTextAspect.OnException(args);
            switch(args.FlowBehavior)
            {
            case global::PostSharp.Aspects.FlowBehavior.Continue:
            case global::PostSharp.Aspects.FlowBehavior.Return:
                args.Exception = null;
                break;
            case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                throw args.Exception;
            default:
                throw;
            }
        }
        finally
        {
            global::EditorContextMenuAspects.ReplaceDocumentTextAspect.OnExit(args);
        }
    }
    /// <summary>
    /// Returns the text to act on, chosen by the type of SourceControl, the control that opened the
    /// menu. When an exception is swallowed by Continue or Return, result is still unassigned at
    /// that point, because each branch assigns it only as its last step, so the method returns
    /// null.
    /// </summary>
    private string GetSelectedText()
    {
        string result = default;
        global::System.Windows.Forms.DataGridView dataGridView;
        global::System.Windows.Forms.DataGridViewCell dataGridViewCell;
        global::PostSharp.Aspects.MethodExecutionArgs args;
        global::PostSharp.Aspects.Arguments arguments;
        arguments = global::PostSharp.Aspects.Arguments.Empty;
        args = new global::PostSharp.Aspects.MethodExecutionArgs(null, arguments);
        global::EditorContextMenuAspects.GetSelectedTextAspect.OnEntry(args);
        try
        {
            try
            {
                // For text boxes the whole Text is returned, not only the highlighted part.
                if (base.SourceControl is global::System.Windows.Forms.RichTextBox
                    || base.SourceControl is global::System.Windows.Forms.TextBox)
                {
                    result = base.SourceControl.Text;
                }
                else
                {
                    dataGridView = base.SourceControl as global::System.Windows.Forms
                        .DataGridView;
                    if (dataGridView.SelectedCells.Count == 0)
                    {
                        // With no cells selected, a string from ResourceStrings is returned
                        // instead of a cell value.
                        result = global::ResourceStrings.GetString(22057);
                    }
                    else
                    {
                        // This entry of SelectedCells is used only for its RowIndex. The value is
                        // then read from a column whose index comes from EmbeddedResourceReader,
                        // so any selected cell in the same row gives the same result.
                        dataGridViewCell = dataGridView.SelectedCells[
                            global::EmbeddedResourceReader.GetIntValue(0)];
                        // A null cell Value gives an empty string.
                        result = global::System.Convert.ToString(dataGridView[
                            global::EmbeddedResourceReader.GetIntValue(0), dataGridViewCell.RowIndex].Value);
                    }
                }
            }
            catch(global::System.Exception exception)
            {
                args.Exception = exception;
                global::EditorContextMenuAspects.GetSelectedTextAspect.OnException(args);
                switch(args.FlowBehavior)
                {
                case global::PostSharp.Aspects.FlowBehavior.Continue:
                case global::PostSharp.Aspects.FlowBehavior.Return:
                    args.Exception = null;
                    break;
                case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
                }
            }
        }
        finally
        {
            global::EditorContextMenuAspects.GetSelectedTextAspect.OnExit(args);
        }
        return result;
    }
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// 
    /// <param name="disposing">true to release managed resources.</param>
    protected override void Dispose(bool disposing)
    {
        // The null check covers a components field that InitializeComponent never assigned;
        // disposing is false on the finalizer path, where only base cleanup runs.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        // Base disposal runs in every case, whether or not components was disposed.
        base.Dispose(disposing);
    }
    /// <summary>
    /// Required method for Designer support - do not modify the contents of
    /// this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        global::PostSharp.Aspects.MethodExecutionArgs args;
        global::PostSharp.Aspects.Arguments arguments;
        arguments = global::PostSharp.Aspects.Arguments.Empty;
        args = new global::PostSharp.Aspects.MethodExecutionArgs(null, arguments);
        global::EditorContextMenuAspects.InitializeComponentAspect.OnEntry(args);
        try
        {
            components = new global::System.ComponentModel.Container();
            copyToClipboardMenuItem = new global::System.Windows.Forms.ToolStripMenuItem("Copy", null, CopyToClipboardClick);
            replaceWindowTextMenuItem = new global::System.Windows.Forms.ToolStripMenuItem("Replace Window Text", null, ReplaceWindowTextClick);
            insertAtStartMenuItem = new global::System.Windows.Forms.ToolStripMenuItem("Insert at Start", null, InsertAtStartClick);
            insertAtEndMenuItem = new global::System.Windows.Forms.ToolStripMenuItem("Insert at End", null, InsertAtEndClick);
            insertAtCursorMenuItem = new global::System.Windows.Forms.ToolStripMenuItem("Insert at Cursor", null, InsertAtCursorClick);
            replaceActiveDocumentMenuItem = new global::System.Windows.Forms.ToolStripMenuItem("Replace Active Document", null, ReplaceActiveDocumentClick);
            Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] { copyToClipboardMenuItem, replaceWindowTextMenuItem,
                insertAtStartMenuItem, insertAtEndMenuItem, insertAtCursorMenuItem, replaceActiveDocumentMenuItem });
        }
        catch(global::System.Exception exception)
        {
            args.Exception = exception;
            global::EditorContextMenuAspects.InitializeComponentAspect.OnException(args);
            switch(args.FlowBehavior)
            {
            case global::PostSharp.Aspects.FlowBehavior.Continue:
            case global::PostSharp.Aspects.FlowBehavior.Return:
                args.Exception = null;
                break;
            case global::PostSharp.Aspects.FlowBehavior.ThrowException:
                throw args.Exception;
            default:
                throw;
            }
        }
        finally
        {
            global::EditorContextMenuAspects.InitializeComponentAspect.OnExit(args);
        }
    }
    /// <summary>
    /// Runs once, before the first instance is created or any static member is used, so each aspect
    /// is initialized before its OnEntry is first called.
    /// </summary>
    [global::PostSharp.Aspects.Internals.DebuggerAspectGeneratedCodeAttribute()]
    static EditorContextMenu()
    {
        global::EditorContextMenuAspects.Initialize();
    }
}
