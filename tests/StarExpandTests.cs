using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SSMSToolsPackFeatures.EdPlus;
using Studio;
using Xunit;

/// <summary>
/// The key that expands the star looks for a hidden character before the caret, which this build
/// answers with the character of the id's own number ('d'): the tests put the caret after the
/// qualifier d of a star "d.*".
/// </summary>
public class StarExpandTests : IDisposable
{
    private readonly HiddenSettingKeys keys = new HiddenSettingKeys(EdPlusSettings.Default());

    public void Dispose()
    {
        keys.Dispose();
        DatabaseColumnCache.ResetItemsByDatabase("srv1", "Sales");
    }

    private static StudioWindow Window(string text, int line, int column)
    {
        CloseFormsAttribute.CloseStudio();
        var studio = StudioHost.Start(server: "srv1", database: "Sales", user: "sa");
        studio.SetQueryText(text);
        studio.ActiveQueryWindow.TextDocument.Selection.MoveToLineAndOffset(line, column);
        return studio.ActiveQueryWindow;
    }

    private static string PopUpText() =>
        Dialogs.All(Application.OpenForms.OfType<CountdownForm>().Single()).OfType<Label>().Single(l => l.Name == "lblText").Text;

    private static string RS(int id) => ResourceStrings.GetString(id);

    [Fact]
    public void TabAfterTheStarPutsTheColumnsOfTheDerivedTableInItsPlace()
    {
        var window = Window("SELECT d.*\nFROM (SELECT Id, c.Name, 'x' AS 'Kind', 1 AS \"Total Due\" FROM dbo.Customers c) d", 1, 9);

        Assert.True(window.TextView.PressKey(Keys.Tab));

        Assert.Equal("SELECT Id, Name, [Kind], \"Total Due\"\r\nFROM (SELECT Id, c.Name, 'x' AS 'Kind', 1 AS \"Total Due\" FROM dbo.Customers c) d", window.Editor.Text);

        window = Window("SELECT d.*\nFROM (SELECT Id, Name FROM dbo.Customers) d (CustomerId, [Customer Name])", 1, 9);

        Assert.True(window.TextView.PressKey(Keys.Tab));

        Assert.Equal("SELECT CustomerId, [Customer Name]\r\nFROM (SELECT Id, Name FROM dbo.Customers) d (CustomerId, [Customer Name])", window.Editor.Text);
    }

    [Fact]
    public void AScriptThatDoesNotParseShowsTheParseErrorAndKeepsTheText()
    {
        var window = Window("SELECT d.*\nFROM (SELECT Id FROM", 1, 9);

        Assert.False(window.TextView.PressKey(Keys.Tab));

        Assert.StartsWith(RS(75988) + Environment.NewLine + RS(76007), PopUpText());
        Assert.EndsWith(RS(76012) + "2" + RS(76050) + "21" + RS(76058) + Environment.NewLine, PopUpText());
        Assert.Equal("SELECT d.*\r\nFROM (SELECT Id FROM", window.Editor.Text);
    }

    [Fact]
    public void ATableTheServerDoesNotGiveIsListedNumberedWithWhereItWasLookedFor()
    {
        var window = Window("SELECT d.* FROM d JOIN Archive.dbo.Orders o ON o.Id = d.Id", 1, 9);

        Assert.False(window.TextView.PressKey(Keys.Tab));

        Assert.Contains(Environment.NewLine + "1" + RS(76098) + "srv1" + RS(76110) + "Sales" + RS(76110) + RS(76108) + "d" + Environment.NewLine, PopUpText());
        Assert.Equal("SELECT d.* FROM d JOIN Archive.dbo.Orders o ON o.Id = d.Id", window.Editor.Text);
    }

    [Fact]
    public void AnyKeyClosesTheOpenPopUps()
    {
        var window = Window("SELECT d.* FROM (", 1, 9);
        window.TextView.PressKey(Keys.Tab);
        Assert.Single(Application.OpenForms.OfType<CountdownForm>());

        window.TextView.PressKey(Keys.A);

        Assert.Empty(Application.OpenForms.OfType<CountdownForm>());
    }

    [Fact]
    public void TheSettingPicksTheKeyAndTheAliasAndTheOrderOfATablesColumnsFromTheCache()
    {
        DatabaseColumnCache.ItemsByDatabase("srv1", "Sales")["d"] = new List<string> { "Zone", "Amount", "Id" };
        keys["EnableExpandStar"] = 2;
        keys["IncludeTableAliasForSingleTable"] = true;
        keys["ExpandStarSort"] = 1;
        var window = Window("SELECT d.* FROM d", 1, 9);

        Assert.False(window.TextView.PressKey(Keys.Tab));
        Assert.True(window.TextView.PressKey(Keys.Enter));

        string alias = "d" + RS(49802);
        Assert.Equal("SELECT " + alias + "Amount, " + alias + "Id, " + alias + "Zone FROM d", window.Editor.Text);
    }

    [Fact]
    public void AStarOverSeveralSourcesTakesOnlyTheOneItsQualifierNamesAndAliasesItsColumns()
    {
        var window = Window("WITH d (Id, [Sum]) AS (SELECT 1, 2), e AS (SELECT 3 AS x)\nSELECT d.*, e.* FROM d JOIN e ON 1 = 1", 2, 9);

        Assert.True(window.TextView.PressKey(Keys.Tab));

        Assert.StartsWith("SELECT d" + RS(49802) + "Id, d" + RS(49802) + "[Sum], e.* FROM", window.Editor.Lines[1]);
    }

    [Fact]
    public void TheSourcesOfAStarAreItsTablesTableVariablesCtesAndDerivedTablesWithTheirColumns()
    {
        var window = Window("DECLARE @v TABLE (Id int, [Due Date] date);\nWITH c AS (SELECT a, b AS [B b] FROM t UNION SELECT x, y FROM u)\nSELECT * FROM @v v, c, dbo.T, (SELECT p FROM q) s", 3, 8);
        var document = window.TextDocument;
        var script = PostSharpAspectHost.ParseScript(document.StartPoint.CreateEditPoint(), document.EndPoint.CreateEditPoint(), 3, 9);
        var star = new SelectStarVisitor(3, 8);
        script.GetFragment().Accept(star);
        var from = new FromClauseCollector(3, 8, script.GetVariables());
        star.GetFromClause().Accept(from);
        star.GetStatement().Accept(new CteColumnCollector(from.GetSources(), 3, 8));

        Assert.Equal(new[] { "Id|[Due Date]", "a|[B b]", "", "p" }, from.GetSources().Select(s => string.Join("|", s.ColumnList)));
        Assert.Equal("T", from.GetSources()[2].Name);
        Assert.Equal("dbo", from.GetSources()[2].Schema);
    }
}
