/*
 * Walks a parsed T-SQL script and collects warnings for TRUNCATE, for UPDATE or DELETE without
 * WHERE, for DROP TABLE, for DROP DATABASE, and for a transaction still open at the end. Each
 * Visit override first checks its EdPlusSettings switch. It then either records a warning or, for
 * transaction statements, updates the shared open-transaction count, the first BEGIN and the
 * savepoint names. CollectIssues belongs after the whole tree is visited, because only then does a
 * nonzero count mean a BEGIN was never closed. It returns all warnings sorted by script offset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using SSMSToolsPackFeatures.EdPlus;
using SSMSToolsPackFeatures.Properties;

sealed class TransactionSafetyVisitor : PositionFilterVisitor
{
    /// <summary>
    /// Filled by the Visit overrides and the open-transaction check, then read by CollectIssues.
    /// </summary>
    private List<StatementWarning> Warnings;
    /// <summary>
    /// Nesting depth: each BEGIN adds one, each COMMIT takes one off but never goes below zero, and
    /// a full ROLLBACK sets it back to zero.
    /// </summary>
    private int openTxCount;
    private TransactionStatement startStatement;
    /// <summary>
    /// Names are compared case-insensitively, so SAVE TRAN A and ROLLBACK TRAN a match.
    /// </summary>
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
                Warnings.Add(Warning(startStatement, StartLine));
            }
        }
        // Sorting restores script order even though the open-transaction warning is appended last;
        // a BEGIN at offset 0 still comes first.
        return Warnings.OrderBy(e => e.StartOffset).ToList();
    }

    #region TransactionStatement

    public override void Visit(BeginTransactionStatement node)
    {
        // With the switch off, the count stays at zero, so CollectIssues reports no open
        // transaction.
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
        // With IgnoreTempTables set, only names starting with "#" are skipped, which covers both
        // #t and ##t.
        if (!EdPlusSettings.Default().IgnoreTempTables || !node.TableName.BaseIdentifier.Value.StartsWith("#"))
        {
            Warnings.Add(Warning(node, StartLine));
        }
    }

    public override void Visit(UpdateStatement node)
    {
        if (EdPlusSettings.Default().CheckForUpdateNoWhere == false)
            return;
        // A FROM clause holding any source other than a named table, such as a join or a derived
        // table, suppresses the warning even without a WHERE.
        if (node.UpdateSpecification.FromClause != null && node.UpdateSpecification.FromClause.TableReferences.Any(r => !(r is NamedTableReference)))
            return;
        if (node.UpdateSpecification.WhereClause != null)
            return;
        // The temp-table test looks only at the UPDATE target, not at the FROM tables.
        if (EdPlusSettings.Default().IgnoreTempTables && IsTempTableReference((node.UpdateSpecification).Target))
            return;

        Warnings.Add(Warning(node, StartLine));
    }

    public override void Visit(DeleteStatement node)
    {
        if (EdPlusSettings.Default().CheckForDeleteNoWhere == false)
            return;
        if (node.DeleteSpecification.FromClause != null && node.DeleteSpecification.FromClause.TableReferences.Any(r => !(r is NamedTableReference)))
            return;
        if (node.DeleteSpecification.WhereClause != null)
            return;
        if (EdPlusSettings.Default().IgnoreTempTables && IsTempTableReference((node.DeleteSpecification).Target))
            return;

        Warnings.Add(Warning(node, StartLine));
    }

    public override void Visit(DropTableStatement node)
    {
        if (EdPlusSettings.Default().CheckForDropTable == false)
            return;
        // All must be temp to skip, so DROP TABLE #a, dbo.b is still flagged.
        if (EdPlusSettings.Default().IgnoreTempTables && node.Objects.All(n => n.BaseIdentifier.Value.StartsWith("#")))
            return;

        Warnings.Add(Warning(node, StartLine));
    }

    public override void Visit(DropDatabaseStatement node)
    {
        // DROP DATABASE is governed by the same switch as DROP TABLE.
        if (EdPlusSettings.Default().CheckForDropTable == false)
            return;

        Warnings.Add(Warning(node, StartLine));
    }

    #endregion

    private bool IsTempTableReference(TableReference table)
    {
        // A named table counts as temp when its base name starts with "#", and a table variable
        // when it starts with "@#"; any other reference kind returns false.
        if (table is NamedTableReference)
            return (table as NamedTableReference).SchemaObject.BaseIdentifier.Value.StartsWith("#");

        if (table is VariableTableReference)
            return (table as VariableTableReference).Variable.Name.StartsWith("@#");

        return false;
    }

    private StatementWarning Warning(TSqlStatement statement, int lineNumberOffset)
    {
        StatementWarning result = new StatementWarning();
        // Fallback label, kept only when the statement matches none of the type branches below.
        result.Label = Resources.ExPlanDataModQuery;

        // Takes the statement's tokens inclusively: FirstTokenIndex 5 and LastTokenIndex 9 give
        // Skip(5) and Take(5).
        var tokens = statement.ScriptTokenStream.Skip(statement.FirstTokenIndex).Take(statement.LastTokenIndex - statement.FirstTokenIndex + 1);
        // Newlines become spaces, so the hint shows the statement on one line.
        result.Hint = string.Join("", tokens.Select(e => e.Text.Replace('\n', ' ')).ToList());

        result.StartOffset = statement.StartOffset;
        result.Location = string.Format(Resources.ExecutionPlanWarningLocation, statement.StartLine + lineNumberOffset, statement.StartColumn);
        //set message depending on statement type
        if (statement is DeleteStatement)
            result.Label = Resources.ExPlanDeleteWhere;
        else if (statement is TruncateTableStatement)
            result.Label = Resources.ExPlanTruncateTable;
        else if (statement is UpdateStatement)
            result.Label = Resources.ExPlanNoWhereClause;
        else if (statement is DropTableStatement)
            result.Label = Resources.ExPlanDropTable;
        else if (statement is DropDatabaseStatement)
            result.Label = Resources.ExPlanDropDatabase;
        else if (statement is TransactionStatement)
        {
            // The open-transaction warning is built from a BEGIN statement, so both label and hint
            // are replaced here, dropping the token text.
            result.Label = Resources.ExPlanNotClosedTx;
            result.Hint = Resources.ExPlanNotClosedTxHint;
        }

        return result;
    }
}
