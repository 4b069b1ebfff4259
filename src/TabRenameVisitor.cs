/*
 * Builds a tab title from T-SQL parsed by ScriptDom: the first schema object name inside the most
 * recently visited statement gives that statement's first token, a resource string and the name.
 */
using Microsoft.SqlServer.TransactSql.ScriptDom;
using SSMSToolsPackFeatures.EdPlus;
using System.Text;

internal sealed class TabRenameVisitor : PositionFilterVisitor
{
    /// <summary>
    /// Set only by the first matching object name, so later matches keep it and GetTabName returns
    /// null until one is found.
    /// </summary>
    private string tabName;
    private TSqlStatement lastStatement;

    public TabRenameVisitor(int line, int column) : base(line, column)
    {
    }

    public string GetTabName()
    {
        return tabName;
    }

    private void SetTabName(string value)
    {
        tabName = value;
    }

    public override void Visit(TSqlStatement statement)
    {
        lastStatement = statement;
    }
    public override void Visit(SchemaObjectName obj)
    {
        if (IsEnclosing(lastStatement, obj))
        {
            if (GetTabName() == null)
            {
                // Example: for a statement starting with SELECT over dbo.Orders, this setting
                // chooses Orders rather than dbo.Orders.
                if (EdPlusSettings.Default().TabRenameShowOnlyObjectName)
                    SetTabName(lastStatement.ScriptTokenStream[lastStatement.FirstTokenIndex].Text + ResourceStrings.GetString(77923) + FragmentText.GetFragmentText(obj.BaseIdentifier));
                else
                    SetTabName(lastStatement.ScriptTokenStream[lastStatement.FirstTokenIndex].Text + ResourceStrings.GetString(77923) + FragmentText.GetFragmentText(obj));
            }
        }
        base.Visit(obj);
    }

    /// <summary>
    /// Dropping the recorded statement keeps later object names from being matched to an earlier
    /// statement.
    /// </summary>
    public override void Visit(DeclareVariableStatement node)
    {
        lastStatement = null;
    }
}
