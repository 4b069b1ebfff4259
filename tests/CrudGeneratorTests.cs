using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using SSMSToolsPackFeatures.CrudGenerator;
using SSMSToolsPackFeatures.NewQueryTemplate;
using Studio;
using Xunit;
using Column = CrudGeneratorExtension.ColumnDefinition;

public class CrudGeneratorTests
{
    private static StudioHost Start(string server = null)
    {
        NewQueryTemplateSettings.GetInstance().Enabled = false;
        NewQueryTemplateTests.SetReplacements(true, "{who}", "Ann", "False");
        CRUDGeneratorSettings.GetInstance().TemplateSets = "";
        CRUDGeneratorSettings.GetInstance().CurrentTemplateSet = "";
        return StudioHost.Start(server: server, database: "sales", user: "sa");
    }

    private static CrudGeneratorExtension Generator() => AddinHost.Current.RegisteredFeatures.OfType<CrudGeneratorExtension>().Single();

    private static readonly List<Column> Orders = new List<Column>
    {
        new Column { Name = "Id", Type = "INT", IsIdentity = true, IsKey = true },
        new Column { Name = "Amount", Type = "DECIMAL", Precision = 18, Scale = 2 },
        new Column { Name = "Note", Type = "NVARCHAR", MaxLength = -1 },
        new Column { Name = "At", Type = "DATETIME2", Scale = 7 },
    };

    [Fact]
    public void DefaultSetMakesTheFourProceduresFromTheColumnsWithTypeSizes()
    {
        Start();
        var set = CRUDGeneratorSettings.GetInstance().LoadCurrentTemplateSet();
        set.Delete.Template = "DELETE FROM {Table} WHERE {Where} -- {who}";

        string script = Generator().Generate(set, "dbo", "Orders", Orders).Replace("\r\n", "\n");

        Assert.Equal(string.Join("\n",
            "CREATE PROCEDURE [dbo].[usp_Orders_Select]", "    @Id INT", "AS", "BEGIN", "SELECT [Id], [Amount], [Note], [At]", "FROM [dbo].[Orders]", "WHERE [Id] = @Id", "END", "GO",
            "CREATE PROCEDURE [dbo].[usp_Orders_Insert]", "    @Amount DECIMAL(18,2),", "    @Note NVARCHAR(max),", "    @At DATETIME2(7)", "AS", "BEGIN",
            "INSERT INTO [dbo].[Orders] ([Amount], [Note], [At])", "VALUES (@Amount, @Note, @At)", "END", "GO",
            "CREATE PROCEDURE [dbo].[usp_Orders_Update]", "    @Id INT,", "    @Amount DECIMAL(18,2),", "    @Note NVARCHAR(max),", "    @At DATETIME2(7)", "AS", "BEGIN",
            "UPDATE [dbo].[Orders]", "SET [Amount] = @Amount, [Note] = @Note, [At] = @At", "WHERE [Id] = @Id", "END", "GO",
            "CREATE PROCEDURE [dbo].[usp_Orders_Delete]", "    @Id INT", "AS", "BEGIN", "DELETE FROM [dbo].[Orders] WHERE [Id] = @Id -- Ann", "END", "GO", ""), script);
    }

    [Fact]
    public void OptionsGiveAllRowsForANullKeyTheInsertedRowAndBareScriptsAndAnEmptyTableFails()
    {
        Start();
        var set = CRUDGeneratorSettings.GetInstance().LoadCurrentTemplateSet();
        set.Select.AllDataIfNullInput = true;
        set.Insert.ReturnRow = true;
        set.Update.CreateSproc = false;
        var columns = new List<Column> { new Column { Name = "Code", Type = "CHAR", MaxLength = 3 }, new Column { Name = "Name", Type = "VARCHAR", MaxLength = 50 } };

        string script = Generator().Generate(set, "ref", "Country", columns).Replace("\r\n", "\n");

        Assert.Contains("    @Code CHAR(3) = NULL,\n    @Name VARCHAR(50) = NULL\n", script);
        Assert.Contains("WHERE (@Code IS NULL OR [Code] = @Code) AND (@Name IS NULL OR [Name] = @Name)\nEND", script);
        Assert.Contains("VALUES (@Code, @Name)\nSELECT [Code], [Name]\nFROM [ref].[Country]\nWHERE [Code] = @Code AND [Name] = @Name\nEND", script);
        Assert.Contains("GO\nUPDATE [ref].[Country]\nSET [Code] = @Code, [Name] = @Name\nWHERE [Code] = @Code AND [Name] = @Name\nGO\n", script);
        Assert.Throws<TemplateException>(() => Generator().Generate(set, "dbo", "Missing", new List<Column>()));
    }

    [Fact]
    public void DialogShowsTheSetsAndSavesANewOneAsTheSetInUse()
    {
        var studio = Start();
        Dialogs.When<CrudGeneratorSettingsForm>(d =>
        {
            Dialogs.Click(d, "New set");
            var select = Dialogs.All(d).OfType<TabPage>().First(p => p.Text == "Select");
            Dialogs.Find<TextBox>(select).Text = "get_";
            Dialogs.Find<RichTextBox>(select).Text = "SELECT * FROM {Table}";
            Dialogs.Click(d, "OK");
        });

        StartTests.MenuItem(studio, "CRUD", "CRUD Generator").PerformClick();

        var sets = XDocument.Parse(CRUDGeneratorSettings.GetInstance().TemplateSets).Root.Elements("SqlFormattingTemplateItem").ToList();
        Assert.Equal(new[] { "Default", "Set 2" }, sets.Select(s => s.Attribute("Name").Value));
        Assert.Equal("Set 2", CRUDGeneratorSettings.GetInstance().CurrentTemplateSet);
        Assert.Equal(new[] { "get_", "SELECT * FROM {Table}" }, new[] { "prefix", "template" }.Select(n => sets[1].Element("settings").Element(n).Value));
        Assert.Equal(new[] { "settings", ResourceStrings.GetString(68648), "SqlHelper", "XmlOptions" }, sets[0].Elements().Select(e => e.Name.LocalName));
    }

    [Fact]
    public void GenerateReadsTheSelectedTableOnTheWindowsConnectionOrAsksForATable()
    {
        var studio = Start("localhost,1");
        var messages = new List<string>();
        Dialogs.When<Form>(f => { messages.Add(f.Text); f.Close(); });
        StartTests.MenuItem(studio, "CRUD", "Generate CRUD Procedures").PerformClick();

        Dialogs.When<Form>(f => { messages.Add(f.Text); f.Close(); }, 60);
        studio.SetQueryText("dbo.[Orders]");
        studio.ActiveQueryWindow.Editor.SelectAll();
        StartTests.MenuItem(studio, "CRUD", "Generate CRUD Procedures").PerformClick();
        for (var until = DateTime.Now.AddSeconds(60); messages.Count < 2 && DateTime.Now < until;)
            Application.DoEvents();

        Assert.Equal(new[] { "CRUD Generator", "CRUD Generator" }, messages);
        Assert.Equal("dbo.[Orders]", studio.ActiveQueryWindow.Editor.Text);
    }

    [Fact]
    public void GeneratedScriptGoesToTheTopOfTheQueryWindow()
    {
        var studio = Start("srv");
        studio.SetQueryText("SELECT 1");

        Assert.True(Generator().InsertIntoDocument(new SearchWorker { Payload = "CREATE PROCEDURE p AS SELECT 2\r\nGO\r\n" }));

        Assert.Equal("CREATE PROCEDURE p AS SELECT 2\r\nGO\r\nSELECT 1", studio.ActiveQueryWindow.Editor.Text);
    }
}
