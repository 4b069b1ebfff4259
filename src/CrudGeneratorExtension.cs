using System.Configuration;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.VisualStudio.CommandBars;
using SSMSToolsPackFeatures.CrudGenerator;

[ComVisible(false)]
public partial class CrudGeneratorExtension : PackageBase
{
    private ReplacementTextsProvider replacementTextsProvider;

    static CrudGeneratorExtension()
    {
        // Set once per process, before any instance, so the schema option starts enabled.
        CRUDGeneratorSettings.a().Context["UseDbSchemaRadioButton"] = "true";
    }

    public override ApplicationSettingsBase Settings
    {
        get
        {
            return CRUDGeneratorSettings.a();
        }
    }

    public bool RunBackgroundWork(SearchWorker worker)
    {
        worker.ReportProgress(2);
        // Cancellation is checked once, before generation; once generation starts it runs to
        // completion.
        if (worker.CancellationPending)
            return false;
        // The generated result is stored on the worker so InsertIntoDocument can read it after the
        // background run.
        worker.f = this.f(worker);
        worker.ReportProgress(100);
        return true;
    }

    public bool InsertIntoDocument(SearchWorker worker)
    {
        Window window = this.Host.ActiveDocumentSource.n();

        if (window == null)
            return false;
        TextDocument activeTextView = ActiveDocumentLocator.GetTextDocument(window);

        if (activeTextView == null)
            return false;
        // The script goes in at the start of the active document; existing text is kept below it.
        activeTextView.StartPoint.CreateEditPoint().Insert(worker.f.ToString());

        return true;
    }

    private void AddMenuCommand()
    {
        // The button is only added when h is set, so the menu may lack it.
        if (this.Host.Menus.MenuBar != null)
        {
            CommandBar commandBar = this.Host.Menus.Builder.GetPopup(this.Host.Menus.MenuBar, "CRUD").CommandBar;

            CommandControl commandControl = this.Host.Menus.Builder.AddCommand(vsCommandControlType.vsCommandControlTypeButton, "CRUD Generator", "CRUD Generator", "SSMSToolsPack_CRUDGenerator_ConfigureCRUDSP", 255, "");

            commandControl.AddToCommandBar(commandBar);

            commandControl.AddClickHandler(new CommandControl.ClickHandler(this.ShowSettingsDialog));
        }
    }

    private bool ShowSettingsDialog()
    {
        using (SettingsForm2 settingsForm = new SettingsForm2(this.replacementTextsProvider))
            settingsForm.ShowDialog();
        return true;
    }

    /// <summary>
    /// Returns the size suffix appended to a column type in generated SQL, or an empty string for
    /// types that take none or whose name is not an exact upper-case match. Example: DECIMAL with
    /// precision 18, scale 2 gives "(18,2)".
    /// </summary>
    private string GetTypeSizeSuffix(string typeName, int precision, int scale, int maxLength)
    {
        string str = string.Empty;
        if (typeName == "NUMERIC" || typeName == "DECIMAL")
        {
            str = "(" + precision.ToString() + "," + scale.ToString() + ")";
        }
        else if (typeName == "DATETIMEOFFSET" || typeName == "DATETIME2" || typeName == "TIME")
        {
            // These time types take only a fractional-seconds precision, which is read from scale;
            // DATETIME2 with scale 7 gives "(7)".
            str = "(" + scale.ToString() + ")";
        }
        else if (typeName == "VARCHAR" || typeName == "CHAR" || typeName == "NVARCHAR" || typeName == "NCHAR"
            || typeName == ResourceStrings.GetString(72926) || typeName == ResourceStrings.GetString(72900))
        {
            // A maxLength of -1 marks a max-length column, so it becomes "(max)" instead of
            // "(-1)".
            if (maxLength == -1)
                str = "(max)";
            else
                str = "(" + maxLength.ToString() + ")";
        }
        return str;
    }

    private struct ConnectionSettings
    {
        public string ServerName;
        public string DatabaseName;
        public string UserName;
        public string Password;
        public UIConnectionInfo ConnectionInfo;
        public string TableName;
        public string SchemaName;
    }
}
