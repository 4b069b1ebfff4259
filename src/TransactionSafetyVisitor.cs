using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using SSMSToolsPackFeatures.EdPlus;
using SSMSToolsPackFeatures.Properties;

/// <summary>
/// Walks a parsed script and collects warnings for transactions left open, truncates, unfiltered
/// updates or deletes, and drops. Each check is skipped when its setting is off.
/// </summary>
sealed class TransactionSafetyVisitor : PositionFilterVisitor
{
    private List<StatementWarning> Warnings;
    private int openTxCount;
    private TransactionStatement startStatement;
    private readonly HashSet<string> savepoints = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

    public TransactionSafetyVisitor(int selectionStartOffset, int lineNumberOffset)
        : base(lineNumberOffset, selectionStartOffset)
    {
        Warnings = new List<StatementWarning>();
    }

    public List<StatementWarning> CollectIssues()
    {
        if (EdPlusSettings.Default().CheckForOpenTx && openTxCount > 0)
        {
            if (startStatement != null)
            {
                // A count above zero at the end means some BEGIN had no matching COMMIT or
                // ROLLBACK.
                var result = Warning(startStatement, StartLine);

                Warnings.Add(result);
            }
        }
        // The open-transaction warning is appended last, so sorting by start offset puts every
        // warning back in script order.
        return Warnings.OrderBy(e => e.StartOffset).ToList();
    }

    #region TransactionStatement

    public override void Visit(BeginTransactionStatement node)
    {
        if (EdPlusSettings.Default().CheckForOpenTx == false)
            return;
        
        // Only the first BEGIN is kept, so the open-transaction warning points at where the
        // nesting started.
        if (startStatement == null)
            startStatement = node;

        openTxCount += 1;
    }

    public override void Visit(SaveTransactionStatement node)
    {
        if (EdPlusSettings.Default().CheckForOpenTx == false)
            return;

        // A savepoint opens no transaction; a ROLLBACK to it leaves the transaction open.
        savepoints.Add(FragmentText.GetFragmentText(node.Name));
    }

    public override void Visit(CommitTransactionStatement node)
    {
        if (EdPlusSettings.Default().CheckForOpenTx == false)
            return;
        // A COMMIT with no transaction open changes nothing; the last COMMIT closes the nesting.
        if (openTxCount > 0 && --openTxCount == 0)
            startStatement = null;
    }

    public override void Visit(RollbackTransactionStatement node)
    {
        if (EdPlusSettings.Default().CheckForOpenTx == false)
            return;

        // A ROLLBACK undoes the whole nesting, so the count and the remembered start both reset;
        // a ROLLBACK to a savepoint changes nothing.
        if (node.Name == null || !savepoints.Contains(FragmentText.GetFragmentText(node.Name)))
        {
            openTxCount = 0;
            startStatement = null;
        }
    }

    #endregion TransactionStatement

    #region Checks

    public override void Visit(TruncateTableStatement node)
    {
        if (EdPlusSettings.Default().CheckForTruncate == false)
            return;
        // With temp tables not ignored, every truncate warns. Otherwise only names not starting
        // with "#" warn.
        if (!EdPlusSettings.Default().IgnoreTempTables || !node.TableName.BaseIdentifier.Value.StartsWith("#"))
        {
            StatementWarning Warning = this.Warning(node, StartLine);
            Warnings.Add(Warning);
        }
    }

    public override void Visit(UpdateStatement node)
    {
        if (EdPlusSettings.Default().CheckForUpdateNoWhere == false)
            return;
        // If the FROM clause holds joins or other non-table sources, rows may be limited there, so
        // a missing WHERE is not reported.
        if (((UpdateDeleteSpecificationBase)node.UpdateSpecification).FromClause != null && ((UpdateDeleteSpecificationBase)node.UpdateSpecification).FromClause.TableReferences.Any(r => !(r is NamedTableReference)))
            return;
        if (((UpdateDeleteSpecificationBase)node.UpdateSpecification).WhereClause != null)
            return;
        if (EdPlusSettings.Default().IgnoreTempTables && IsTempTableReference((node.UpdateSpecification).Target))
            return;

        StatementWarning Warning = this.Warning(node, StartLine);
        Warnings.Add(Warning);
    }

    public override void Visit(DeleteStatement node)
    {
        if (EdPlusSettings.Default().CheckForDeleteNoWhere == false)
            return;
        if (((UpdateDeleteSpecificationBase)node.DeleteSpecification).FromClause != null && ((UpdateDeleteSpecificationBase)node.DeleteSpecification).FromClause.TableReferences.Any(r => !(r is NamedTableReference)))
            return;
        if (((UpdateDeleteSpecificationBase)node.DeleteSpecification).WhereClause != null)
            return;
        if (EdPlusSettings.Default().IgnoreTempTables && IsTempTableReference((node.DeleteSpecification).Target))
            return;

        StatementWarning Warning = this.Warning(node, StartLine);
        Warnings.Add(Warning);
    }

    public override void Visit(DropTableStatement node)
    {
        if (EdPlusSettings.Default().CheckForDropTable == false)
            return;
        // The drop is skipped only when every listed table is temporary. One permanent table in
        // the list still warns.
        if (EdPlusSettings.Default().IgnoreTempTables && node.Objects.All(n => n.BaseIdentifier.Value.StartsWith("#")))
            return;

        StatementWarning Warning = this.Warning(node, StartLine);
        Warnings.Add(Warning);
    }

    public override void Visit(DropDatabaseStatement node)
    {
        if (EdPlusSettings.Default().CheckForDropTable == false)
            return;

        StatementWarning Warning = this.Warning(node, StartLine);
        Warnings.Add(Warning);
    }

    #endregion

    private bool IsTempTableReference(TableReference table)
    {
        if (table is NamedTableReference)
            return (table as NamedTableReference).SchemaObject.BaseIdentifier.Value.StartsWith("#");

        if (table is VariableTableReference)
            return (table as VariableTableReference).Variable.Name.StartsWith("@#");

        return false;
    }

    private StatementWarning Warning(TSqlStatement Statement, int lineNumberOffset)
    {
        StatementWarning Result = new StatementWarning();
        // This default label is kept only when the statement matches none of the types below.
        Result.Label = Resources.ExPlanDataModQuery;

        // The token range is inclusive, hence the +1. For example, indexes 4 to 9 take 6 tokens.
        var tokens = Statement.ScriptTokenStream.Skip(Statement.FirstTokenIndex).Take(Statement.LastTokenIndex - Statement.FirstTokenIndex + 1);
        // Newlines become spaces so the hint shows the statement on one line.
        Result.Hint = string.Join("", tokens.Select(e => e.Text.Replace('\n', ' ')).ToList());

        Result.StartOffset = Statement.StartOffset;
        // Statement lines are relative to the parsed text, so the offset shifts them to editor
        // lines.
        Result.Location = string.Format(Resources.ExecutionPlanWarningLocation, Statement.StartLine + lineNumberOffset, Statement.StartColumn);
        //set message depending on statement type
        if (Statement is DeleteStatement)
            Result.Label = Resources.ExPlanDeleteWhere;
        else if (Statement is TruncateTableStatement)
            Result.Label = Resources.ExPlanTruncateTable;
        else if (Statement is UpdateStatement)
            Result.Label = Resources.ExPlanNoWhereClause;
        else if (Statement is DropTableStatement)
            Result.Label = Resources.ExPlanDropTable;
        else if (Statement is DropDatabaseStatement)
            Result.Label = Resources.ExPlanDropDatabase;
        else if (Statement is TransactionStatement)
        {
            Result.Label = Resources.ExPlanNotClosedTx;
            Result.Hint = Resources.ExPlanNotClosedTxHint;
        }

        return (Result);
    }
}
