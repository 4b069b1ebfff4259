/*
 * Inserts a configured SQL template into a new, empty SQL or SQLCMD editor and places the caret at
 * a saved line and column. A Tools-menu button opens a TemplateDialog built on the same
 * replacementTexts provider that fills in the template. All settings are read through the shared
 * NewQueryTemplateSettings instance. replacementTexts is not assigned here, so it must be set
 * before either path runs.
 */
using System;
using System.Runtime.InteropServices;
using SSMSToolsPackFeatures.NewQueryTemplate;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using EnvDTE;
using EnvDTE80;

[ComVisible(false)]
public class NewQueryTemplateHandler : PackageBase
{
    internal ReplacementTextsProvider replacementTexts;

    static NewQueryTemplateHandler()
    {
        // A static constructor runs once before the type is first used, so the shared settings'
        // Context holds this resource-string entry before any handler reads settings.
        NewQueryTemplateSettings.GetInstance().Context[ResourceStrings.GetString(56207)] = ResourceStrings.GetString(56245);
    }

    public override System.Configuration.ApplicationSettingsBase Settings
    {
        get { return NewQueryTemplateSettings.GetInstance(); }
    }

    internal void AddMenuCommand()
    {
        CommandControl command = base.Host.Menus.Builder.AddCommand(vsCommandControlType.vsCommandControlTypeButton, "NewQueryTemplate", "New Query Template...", "New Query Template", 0, "");
        command.AddToCommandBar(base.Host.Menus.ToolsMenu);
        command.AddClickHandler(ShowTemplateDialog);
    }

    private bool ShowTemplateDialog()
    {
        // ShowDialog blocks until the dialog closes, and the using block then disposes it.
        using (var dialog = new TemplateDialog(this.replacementTexts))
            dialog.ShowDialog();
        return true;
    }

    internal void HandleNewQueryCommand(string caption, int commandID, ref object customIn, ref object customOut)
    {
        // Returns without changes when there is no active document or window list, the feature is
        // off, or the template is the empty string.
        if (base.Host.Dte.ActiveDocument == null || base.Host.Dte.ActiveDocument.Windows == null || !NewQueryTemplateSettings.GetInstance().Enabled || NewQueryTemplateSettings.GetInstance().NewQueryTemplate == "")
            return;
        // Activating the document's window first makes Dte.ActiveWindow, read on the next call,
        // refer to that document.
        base.Host.Dte.ActiveDocument.ActiveWindow.Activate();

        var document = ActiveDocumentLocator.GetTextDocument(base.Host.Dte.ActiveWindow);

        if (document == null) return;

        // Ordinal comparison is case-sensitive, so only the exact language names SQL and SQLCMD
        // pass.
        if (!document.Language.Equals("SQL", StringComparison.Ordinal)
            && !document.Language.Equals("SQLCMD", StringComparison.Ordinal))
            return;

        // Only open if the entire file is empty
        if (!document.StartPoint.EqualTo(document.EndPoint))
            return;

        // Insert template
        var start = document.StartPoint.CreateEditPoint();

        string template = NewQueryTemplateSettings.GetInstance().NewQueryTemplate;
        var connection = base.Host.Connection.CurrentConnectionInfo;

        // The text is filled in against the current connection before it is inserted.
        template = this.replacementTexts.ReplaceText(template, connection);
        
        start.Insert(template);

        // Set the caret position
        var caret = document.EndPoint.CreateEditPoint();
        var savedLine = document.StartPoint.CreateEditPoint();

        try
        {
            // Move only when the inserted text reaches the saved line and that line's end column is
            // at least the saved column; otherwise the caret stays at the end of the template.
            if (caret.Line >= NewQueryTemplateSettings.GetInstance().CaretLine)
            {
                savedLine.MoveToLineAndOffset(NewQueryTemplateSettings.GetInstance().CaretLine, 1);
                if (savedLine.LineLength + 1 >= NewQueryTemplateSettings.GetInstance().CaretColumn)
                    caret.MoveToLineAndOffset(NewQueryTemplateSettings.GetInstance().CaretLine, NewQueryTemplateSettings.GetInstance().CaretColumn);
            }
        }
        catch (System.Exception ex)
        {
            // Reset the saved caret to 1,1 and persist it before rethrowing, so the next new query
            // does not fail on the same position again.
            NewQueryTemplateSettings.GetInstance().CaretLine = 1;
            NewQueryTemplateSettings.GetInstance().CaretColumn = 1;
            NewQueryTemplateSettings.GetInstance().Save();

            ex.Data.Add("NewQueryTemplateSettings.Default.NewQueryTemplate", NewQueryTemplateSettings.GetInstance().NewQueryTemplate);
            ex.Data.Add("NewQueryTemplateSettings.Default.CaretLine", NewQueryTemplateSettings.GetInstance().CaretLine);
            ex.Data.Add("NewQueryTemplateSettings.Default.CaretColumn", NewQueryTemplateSettings.GetInstance().CaretColumn);
            throw;
        }

        // Passing false moves the caret without extending a selection.
        document.Selection.MoveToPoint(caret, false);
    }
}
