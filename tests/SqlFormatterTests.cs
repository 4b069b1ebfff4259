using System.Linq;
using System.Windows.Forms;
using SSMSToolsPackFeatures.TextFormat;
using Studio;
using Xunit;

public class SqlFormatterTests
{
    private const string FormatCommand = "Connect.Edit.Format T-SQL Code";

    private static StudioHost Start(string text)
    {
        TextFormatSettings.GetInstance().Reset();
        var studio = StudioHost.Start(server: "PROD01", database: "Sales");
        studio.SetQueryText(text);
        return studio;
    }

    [Fact]
    public void FormatCasesKeywordsAndEndsStatementsInTheScriptOrTheSelection()
    {
        var studio = Start("select name from sys.objects -- from all\nif 1 = 1 begin print 'select' end else exec sp_who");

        studio.RunCommand(FormatCommand);

        Assert.Equal("SELECT name FROM sys.objects; -- from all\r\nIF 1 = 1 BEGIN PRINT 'select'; END ELSE EXEC sp_who;", studio.ActiveQueryWindow.Editor.Text);

        studio.SetQueryText("select 1\nselect [from] from t");
        studio.ActiveQueryWindow.TextDocument.Selection.MoveToLineAndOffset(2, 1);
        studio.ActiveQueryWindow.TextDocument.Selection.MoveToLineAndOffset(2, 21, true);
        studio.PressKey(Keys.Control | Keys.K);
        studio.PressKey(Keys.Control | Keys.Y);

        Assert.Equal("select 1\r\nSELECT [from] FROM t;", studio.ActiveQueryWindow.Editor.Text);
        var caret = studio.ActiveQueryWindow.TextDocument.Selection.ActivePoint;
        Assert.Equal(new[] { 2, 21 }, new[] { caret.Line, caret.LineCharOffset });
    }

    [Fact]
    public void AScriptThatDoesNotParseStaysAsItIsAndYesGoesToTheFirstErrorButCancelFormatsItAnyway()
    {
        var studio = Start("select 1\nselect * from where x = 1");
        WindowColoringTests.OnDialog(f => f.Text == "Warning", f => f.DialogResult = DialogResult.Yes);

        studio.RunCommand(FormatCommand);

        Assert.Equal("select 1\r\nselect * from where x = 1", studio.ActiveQueryWindow.Editor.Text);
        var caret = studio.ActiveQueryWindow.TextDocument.Selection.ActivePoint;
        Assert.Equal(new[] { 2, 10 }, new[] { caret.Line, caret.LineCharOffset });

        WindowColoringTests.OnDialog(f => f.Text == "Warning", f => f.DialogResult = DialogResult.Cancel);
        studio.RunCommand(FormatCommand);
        Assert.Equal("SELECT 1;\r\nSELECT * FROM WHERE x = 1", studio.ActiveQueryWindow.Editor.Text);
    }

    [Fact]
    public void FormatSettingsAreSavedOnOkAndTheNextFormatUsesThem()
    {
        var studio = Start("select top 1 name from t where 1 = 1");
        AddinHost.Current.EditorState.Update(false, true);
        WindowColoringTests.OnDialog(f => f.Text == "Format Settings", f =>
        {
            f.Controls.OfType<CheckBox>().Single(c => c.Text == "Add semicolons to the statements").Checked = false;
            f.Controls.OfType<CheckBox>().Single(c => c.Text == "Format the database object names").Checked = true;
            f.Controls.OfType<TextBox>().Single(t => t.Multiline).Text = "select\r\nfrom";
            f.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
        });

        StartTests.MenuItem(studio, "Tools", "Format Settings").PerformClick();
        studio.RunCommand(FormatCommand);

        Assert.Equal("SELECT top 1 name FROM t where 1 = 1", studio.ActiveQueryWindow.Editor.Text);
        Assert.False(TextFormatSettings.GetInstance().AddSemicolonsToStatements);
        Assert.True(AddinHost.Current.EditorState.Listening);
        Assert.False(AddinHost.Current.EditorState.Suspended);
    }

    [Fact]
    public void SemicolonsGoOncePerStatementEndAndNeverBeforeElseOrAfterOne()
    {
        Start("");
        var formatter = AddinHost.Current.RegisteredFeatures.OfType<SqlFormatter>().Single();

        Assert.Equal("WHILE 1 = 1 BEGIN IF 1 = 1 BREAK ELSE CONTINUE; END;\nSELECT 1 ;\ngo\nEXEC p;",
            formatter.Format("while 1 = 1 begin if 1 = 1 break else continue end\nselect 1 ;\ngo\nexec p", out var errors));
        Assert.Empty(errors);
    }

    [Fact]
    public void AScriptOverTwoThousandLinesIsLeftAsItIsWhenTheWarningIsDeclined()
    {
        var text = string.Join("\r\n", Enumerable.Repeat("select 1", 2002));
        var studio = Start(text);
        WindowColoringTests.OnDialog(f => f.Text == "Warning", f => f.DialogResult = DialogResult.No);

        studio.RunCommand(FormatCommand);

        Assert.Equal(text, studio.ActiveQueryWindow.Editor.Text);
    }
}
