using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using SSMSToolsPackFeatures.EdPlus;
using Studio;
using Xunit;

public class HarmfulStatementCheckTests : IDisposable
{
    private readonly HiddenSettingKeys keys = new HiddenSettingKeys(EdPlusSettings.Default());

    public void Dispose() => keys.Dispose();

    private static StringCollection List(params string[] items)
    {
        var list = new StringCollection();
        list.AddRange(items);
        return list;
    }

    private static List<StatementWarning> Issues(string script, int lineOffset = 0)
    {
        var visitor = new TransactionSafetyVisitor(1, lineOffset);
        new TSql160Parser(true).Parse(new StringReader(script), out IList<ParseError> errors).Accept(visitor);
        return visitor.CollectIssues();
    }

    [Fact]
    public void AHarmlessScriptRunsWithNoDialog()
    {
        var studio = StudioHost.Start(server: "srv1", database: "Sales", user: "sa");
        studio.SetQueryText("SELECT * FROM dbo.Orders WHERE Id = 1;\nUPDATE dbo.Orders SET Paid = 1 WHERE Id = 1;\nBEGIN TRAN; DELETE dbo.Orders WHERE Id = 2; COMMIT;");

        Assert.True(studio.Execute());

        Assert.StartsWith("SELECT * FROM dbo.Orders", studio.ExecutedText);
        Assert.Empty(Application.OpenForms);
    }

    [Fact]
    public void AHarmfulScriptRunsUncheckedOnAServerTheCheckIsOffForInASelectionWhenSelectionsAreNotCheckedAndPastTheLineLimit()
    {
        var studio = StudioHost.Start(server: "prod7", database: "Sales", user: "sa");
        studio.SetQueryText("SELECT 1;\nDELETE FROM dbo.Orders;");
        keys["HarmfulCheckServerName"] = List("test1", "prod[0-9]+");
        keys["HarmfulCheckIsServerNameRegex"] = List("False", "True");
        keys["HarmfulCheckRun"] = List("True", "False");
        Assert.True(studio.Execute());

        keys["HarmfulCheckServerName"] = List();
        keys["CheckHarmWhenSelectedTextOnly"] = false;
        studio.ActiveQueryWindow.TextDocument.Selection.MoveToLineAndOffset(2, 1);
        studio.ActiveQueryWindow.TextDocument.Selection.MoveToLineAndOffset(2, 24, true);
        Assert.True(studio.Execute());
        Assert.Equal("DELETE FROM dbo.Orders;", studio.ExecutedText);

        keys["MaxLinesToAllow"] = 1;
        studio.ActiveQueryWindow.TextDocument.Selection.MoveToLineAndOffset(1, 1);
        Assert.True(studio.Execute());
        Assert.Equal("SELECT 1;\r\nDELETE FROM dbo.Orders;", studio.ExecutedText);
    }

    [Fact]
    public void HarmfulStatementsAreListedInScriptOrderWithTheirEditorLines()
    {
        var issues = Issues(
            "BEGIN TRAN;\n" +
            "TRUNCATE TABLE dbo.Log;\n" +
            "UPDATE dbo.Orders SET Paid = 1;\n" +
            "UPDATE o SET Paid = 1 FROM dbo.Orders o JOIN dbo.Customers c ON c.Id = o.CustomerId;\n" +
            "DELETE FROM #work;\n" +
            "DROP TABLE dbo.Old;\n" +
            "DROP DATABASE Archive;", 10);

        Assert.Equal(new[] { "Transaction left open", "TRUNCATE TABLE", "UPDATE without WHERE", "DELETE without WHERE", "DROP TABLE", "DROP DATABASE" }, issues.Select(i => i.Label));
        Assert.Equal(new[] { 11, 12, 13, 15, 16, 17 }, issues.Select(i => int.Parse(i.Location.Split(' ', ',')[1])));
        Assert.Equal("UPDATE dbo.Orders SET Paid = 1;", issues[2].Hint);

        keys["IgnoreTempTables"] = true;
        Assert.DoesNotContain(Issues("DELETE FROM #work; TRUNCATE TABLE #work; DROP TABLE #a, #b;"), i => true);
    }

    [Fact]
    public void OnlyATransactionThatStaysOpenIsReportedAtItsBegin()
    {
        Assert.Empty(Issues("BEGIN TRAN; SAVE TRAN s; UPDATE t SET a = 1 WHERE b = 2; COMMIT;"));
        Assert.Empty(Issues("BEGIN TRAN t1; BEGIN TRAN; ROLLBACK TRAN t1;"));

        var open = Issues("BEGIN TRAN; SAVE TRAN s; ROLLBACK TRAN s;");
        Assert.Equal("Transaction left open", open.Single().Label);

        var afterStrayCommit = Issues("COMMIT;\nBEGIN TRAN; COMMIT;\nBEGIN TRAN;");
        Assert.Equal("Line 3, column 1", afterStrayCommit.Single().Location);
    }
}
