/*
 * Generates Select, Insert, Update and Delete scripts for a table named by the query window's
 * selection, and inserts them at the top of that window. GenerateForSelection parses the name and
 * stores the connection settings and template set in fields. It then starts a SearchWorker. The
 * worker's RunBackgroundWork reads the table's columns from the server through ReadColumns and
 * builds the text in Generate and Procedure. On completion the result is either shown as an error
 * or inserted by InsertIntoDocument. The menu buttons added by AddMenuCommand are the entry points
 * for generating and for the settings dialog.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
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
    internal ReplacementTextsProvider replacementTextsProvider;
    private ConnectionSettings connectionSettings;
    /// <summary>
    /// Set together with connectionSettings in GenerateForSelection before the worker starts,
    /// because the background work reads both fields rather than taking them as arguments.
    /// </summary>
    private TemplateSet templateSet;

    // The table's columns in order, with the length of N types in characters.
    private const string ColumnsQuery = @"SELECT c.name, UPPER(t.name), c.precision, c.scale,
    CASE WHEN t.name IN ('nchar', 'nvarchar') AND c.max_length > 0 THEN c.max_length / 2 ELSE c.max_length END,
    c.is_identity,
    CASE WHEN EXISTS (SELECT * FROM sys.index_columns ic JOIN sys.indexes i ON i.object_id = ic.object_id AND i.index_id = ic.index_id
        WHERE i.is_primary_key = 1 AND ic.object_id = c.object_id AND ic.column_id = c.column_id) THEN 1 ELSE 0 END
FROM sys.columns c JOIN sys.types t ON t.user_type_id = c.user_type_id
WHERE c.object_id = OBJECT_ID(QUOTENAME(@schema) + '.' + QUOTENAME(@table))
ORDER BY c.column_id";

    /// <summary>
    /// One row of ColumnsQuery. Type is upper-case, and MaxLength counts characters, with -1 for
    /// max types.
    /// </summary>
    internal sealed class ColumnDefinition
    {
        public string Name;
        public string Type;
        public int Precision;
        public int Scale;
        public int MaxLength;
        public bool IsIdentity;
        public bool IsKey;
    }

    /// <summary>
    /// Runs once, before first use of the class, so the shared settings instance has this context
    /// entry before any dialog or generation reads it.
    /// </summary>
    static CrudGeneratorExtension()
    {
        CRUDGeneratorSettings.GetInstance().Context["UseDbSchemaRadioButton"] = "true";
    }

    public override ApplicationSettingsBase Settings
    {
        get
        {
            return CRUDGeneratorSettings.GetInstance();
        }
    }

    /// <summary>
    /// Progress goes 2 then 100. A cancellation seen after the first report returns false without
    /// generating. Otherwise the script is left in worker.Payload for InsertIntoDocument.
    /// </summary>
    public bool RunBackgroundWork(SearchWorker worker)
    {
        worker.ReportProgress(2);
        if (worker.CancellationPending)
            return false;
        worker.Payload = this.GenerateScript(worker);
        worker.ReportProgress(100);
        return true;
    }

    /// <summary>
    /// Puts the generated text at the document's start point, ahead of whatever the window already
    /// holds. It returns false when there is no active window or no text document.
    /// </summary>
    public bool InsertIntoDocument(SearchWorker worker)
    {
        Window window = this.Host.ActiveDocumentSource.GetActiveWindow();

        if (window == null)
            return false;
        TextDocument document = ActiveDocumentLocator.GetTextDocument(window);

        if (document == null)
            return false;
        document.StartPoint.CreateEditPoint().Insert(worker.Payload.ToString());

        return true;
    }

    private string GenerateScript(SearchWorker worker)
    {
        return Generate(templateSet, connectionSettings.SchemaName, connectionSettings.TableName, ReadColumns(connectionSettings));
    }

    /// <summary>
    /// Returns an empty list rather than failing when OBJECT_ID finds no such table; Generate turns
    /// that case into a TemplateException.
    /// </summary>
    private static List<ColumnDefinition> ReadColumns(ConnectionSettings settings)
    {
        List<ColumnDefinition> columns = new List<ColumnDefinition>();
        using (SqlConnection connection = ReplacementTextsProvider.OpenConnection(settings.ConnectionInfo))
        using (SqlCommand command = new SqlCommand(ColumnsQuery, connection))
        {
            command.Parameters.AddWithValue("@schema", settings.SchemaName);
            command.Parameters.AddWithValue("@table", settings.TableName);
            using (SqlDataReader reader = command.ExecuteReader())
            {
                // Precision and scale come back as tinyint and the key flag as int, so they go
                // through Convert.ToInt32. is_identity is a bit and is read with GetBoolean.
                while (reader.Read())
                    columns.Add(new ColumnDefinition { Name = reader.GetString(0), Type = reader.GetString(1), Precision = System.Convert.ToInt32(reader[2]), Scale = System.Convert.ToInt32(reader[3]),
                        MaxLength = System.Convert.ToInt32(reader[4]), IsIdentity = reader.GetBoolean(5), IsKey = System.Convert.ToInt32(reader[6]) == 1 });
            }
        }
        return columns;
    }

    /// <summary>
    /// The Select, Insert, Update and Delete scripts of the table from the set's templates, with
    /// {Table}, {Columns}, {InsertColumns}, {Values}, {Set} and {Where} filled and the replacement
    /// texts applied. The key is the primary key, or every column when the table has none.
    /// </summary>
    internal string Generate(TemplateSet set, string schema, string table, List<ColumnDefinition> columns)
    {
        if (columns.Count == 0)
            throw new TemplateException("The table [" + schema + "].[" + table + "] was not found or has no columns.");
        // Without a primary key every column serves as key, so Where, Delete and Select match on
        // all columns.
        List<ColumnDefinition> keys = columns.Any(c => c.IsKey) ? columns.Where(c => c.IsKey).ToList() : columns;
        // Identity columns are left out of Insert parameters, {InsertColumns}, {Values} and {Set},
        // since the server assigns them.
        List<ColumnDefinition> values = columns.Where(c => !c.IsIdentity).ToList();
        string where = string.Join(" AND ", keys.Select(c => "[" + c.Name + "] = @" + c.Name));
        // Holds {Columns} and {Table} placeholders, so it must be appended before the general
        // replacements below fill them.
        string returnRow = "\r\nSELECT {Columns}\r\nFROM {Table}\r\nWHERE ";
        // The null-tolerant {Where} of Select is filled here, before the general {Where}
        // replacement, so its "(@Id IS NULL OR [Id] = @Id)" form survives. Its parameters also get
        // " = NULL" defaults. For an identity key, Insert's returned row is found with
        // SCOPE_IDENTITY().
        string script = Procedure(schema, set.Select.Prefix + table + set.Select.Suffix, set.Select.CreateSproc, keys, set.Select.AllDataIfNullInput ? " = NULL" : "",
                set.Select.AllDataIfNullInput ? set.Select.Template.Replace("{Where}", string.Join(" AND ", keys.Select(c => "(@" + c.Name + " IS NULL OR [" + c.Name + "] = @" + c.Name + ")"))) : set.Select.Template)
            + Procedure(schema, set.Insert.Prefix + table + set.Insert.Suffix, set.Insert.CreateSproc, values, "",
                set.Insert.Template + (set.Insert.ReturnRow ? returnRow + string.Join(" AND ", keys.Select(c => "[" + c.Name + "] = " + (c.IsIdentity ? "SCOPE_IDENTITY()" : "@" + c.Name))) : ""))
            + Procedure(schema, set.Update.Prefix + table + set.Update.Suffix, set.Update.CreateSproc, columns, "", set.Update.Template + (set.Update.ReturnRow ? returnRow + where : ""))
            + Procedure(schema, set.Delete.Prefix + table + set.Delete.Suffix, set.Delete.CreateSproc, keys, "", set.Delete.Template);
        // Example with Id INT identity primary key and Name NVARCHAR(50): {Where} is "[Id] = @Id",
        // {InsertColumns} "[Name]", {Values} "@Name" and {Set} "[Name] = @Name".
        script = script.Replace("{Where}", where).Replace("{Table}", "[" + schema + "].[" + table + "]")
            .Replace("{Columns}", string.Join(", ", columns.Select(c => "[" + c.Name + "]")))
            .Replace("{InsertColumns}", string.Join(", ", values.Select(c => "[" + c.Name + "]")))
            .Replace("{Values}", string.Join(", ", values.Select(c => "@" + c.Name)))
            .Replace("{Set}", string.Join(", ", values.Where(c => !c.IsKey).Select(c => "[" + c.Name + "] = @" + c.Name)));
        // Uses the connectionSettings field, not a parameter, so the connection must already be
        // set when this runs.
        return replacementTextsProvider.ReplaceText(script, connectionSettings.ConnectionInfo);
    }

    // The body inside a procedure of that name taking the columns as parameters, when the template
    // creates one; each script ends with GO.
    private string Procedure(string schema, string name, bool createSproc, List<ColumnDefinition> parameters, string parameterDefault, string body)
    {
        if (!createSproc)
            return body + "\r\nGO\r\n";
        // Each parameter goes on its own line, such as "    @Id INT = NULL" for Select with null
        // input. An empty list gives no parameter lines.
        return "CREATE PROCEDURE [" + schema + "].[" + name + "]\r\n"
            + string.Join(",\r\n", parameters.Select(c => "    @" + c.Name + " " + c.Type + GetTypeSizeSuffix(c.Type, c.Precision, c.Scale, c.MaxLength) + parameterDefault))
            + "\r\nAS\r\nBEGIN\r\n" + body + "\r\nEND\r\nGO\r\n";
    }

    /// <summary>
    /// Generates for the table named by the selection in the query window ("Orders", "dbo.Orders"),
    /// with the template set in use, in the background; the script then goes to the top of the window.
    /// </summary>
    private bool GenerateForSelection()
    {
        TextDocument document = ActiveDocumentLocator.GetTextDocument(this.Host.ActiveDocumentSource.GetActiveWindow());
        // "[dbo].[Orders]" gives {"dbo", "Orders"}. A missing document or empty selection gives
        // {""}, caught below.
        string[] name = (document == null ? "" : document.Selection.Text.Trim()).Split('.').Select(part => part.Trim('[', ']')).ToArray();
        if (name[name.Length - 1] == "")
        {
            MessageBox.Show(ActiveDocumentLocator.MainWindow, "Select the name of a table in the query window.", "CRUD Generator");
            return false;
        }
        // Only the last two parts are used, so "db.dbo.Orders" gives schema dbo and table Orders.
        // A bare name gets schema dbo.
        connectionSettings = new ConnectionSettings { ConnectionInfo = this.Host.Connection.CurrentConnectionInfo, SchemaName = name.Length > 1 ? name[name.Length - 2] : "dbo", TableName = name[name.Length - 1] };
        templateSet = CRUDGeneratorSettings.GetInstance().LoadCurrentTemplateSet();
        SearchWorker worker = new SearchWorker();
        worker.DoWork += (sender, e) => RunBackgroundWork(worker);
        // Runs after the background work. An exception thrown there, such as the TemplateException
        // for an unknown table, arrives as e.Error and is shown instead of being inserted.
        worker.RunWorkerCompleted += (sender, e) =>
        {
            if (e.Error != null)
                MessageBox.Show(ActiveDocumentLocator.MainWindow, e.Error.Message, "CRUD Generator");
            else
                InsertIntoDocument(worker);
        };
        worker.RunWorkerAsync();
        return true;
    }

    internal void AddMenuCommand()
    {
        // The buttons are only added when there is a menu bar, so the menu may lack them.
        if (this.Host.Menus.MenuBar != null)
        {
            // Both buttons go into the same "CRUD" popup of the main menu bar.
            CommandBar commandBar = this.Host.Menus.Builder.GetPopup(this.Host.Menus.MenuBar, "CRUD").CommandBar;

            CommandControl commandControl = this.Host.Menus.Builder.AddCommand(vsCommandControlType.vsCommandControlTypeButton, "CRUD Generator", "CRUD Generator", "SSMSToolsPack_CRUDGenerator_ConfigureCRUDSP", 255, "");

            commandControl.AddToCommandBar(commandBar);

            commandControl.AddClickHandler(new CommandControl.ClickHandler(this.ShowSettingsDialog));

            // Clicking this button starts generation for the current selection, while the button
            // above opens the settings dialog.
            CommandControl generateCommand = this.Host.Menus.Builder.AddCommand(vsCommandControlType.vsCommandControlTypeButton, "CRUD Generate", "Generate CRUD Procedures", "Generate CRUD procedures for the selected table", 0, "");
            generateCommand.AddToCommandBar(commandBar);
            generateCommand.AddClickHandler(new CommandControl.ClickHandler(this.GenerateForSelection));
        }
    }

    private bool ShowSettingsDialog()
    {
        using (CrudGeneratorSettingsForm settingsForm = new CrudGeneratorSettingsForm(this.replacementTextsProvider))
            settingsForm.ShowDialog();
        return true;
    }

    /// <summary>
    /// Returns the size part of a parameter type, relying on the upper-case names from
    /// ColumnsQuery. Types not listed, such as INT, get no suffix.
    /// </summary>
    private string GetTypeSizeSuffix(string typeName, int precision, int scale, int maxLength)
    {
        string suffix = string.Empty;
        // Example: precision 10 and scale 2 give "(10,2)".
        if (typeName == "NUMERIC" || typeName == "DECIMAL")
        {
            suffix = "(" + precision.ToString() + "," + scale.ToString() + ")";
        }
        else if (typeName == "DATETIMEOFFSET" || typeName == "DATETIME2" || typeName == "TIME")
        {
            // For these types the scale holds the fractional-second digits, giving for instance
            // "(7)".
            suffix = "(" + scale.ToString() + ")";
        }
        else if (typeName == "VARCHAR" || typeName == "CHAR" || typeName == "NVARCHAR" || typeName == "NCHAR"
            || typeName == ResourceStrings.GetString(72926) || typeName == ResourceStrings.GetString(72900))
        {
            // MaxLength is -1 for max types, so NVARCHAR(max) becomes "(max)". Other lengths are
            // already in characters, such as "(50)".
            if (maxLength == -1)
                suffix = "(max)";
            else
                suffix = "(" + maxLength.ToString() + ")";
        }
        return suffix;
    }

    /// <summary>
    /// Only ConnectionInfo, SchemaName and TableName are set by GenerateForSelection and read by
    /// the generation code.
    /// </summary>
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
