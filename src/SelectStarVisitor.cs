/*
 * Records, while a T-SQL syntax tree is walked, the statement, query specification and SELECT *
 * expression that pass the ContainsPosition check for the line and column given to the
 * constructor. Each Visit override stores a matching node and then defers to the base visit.
 * Callers read the results through the getters after the walk, and a getter returns null when
 * nothing of its kind matched.
 */
using Microsoft.SqlServer.TransactSql.ScriptDom;

internal sealed class SelectStarVisitor : PositionFilterVisitor
{
    private StatementWithCtesAndXmlNamespaces statement;
    private QuerySpecification querySpecification;
    private SelectStarExpression selectStar;

    public SelectStarVisitor(int line, int column)
        : base(line, column)
    {
    }

    public StatementWithCtesAndXmlNamespaces GetStatement()
    {
        return this.statement;
    }

    private void SetStatement(StatementWithCtesAndXmlNamespaces value)
    {
        this.statement = value;
    }

    public QuerySpecification GetQuerySpecification()
    {
        return this.querySpecification;
    }

    private void SetQuerySpecification(QuerySpecification value)
    {
        this.querySpecification = value;
    }

    public SelectStarExpression GetSelectStar()
    {
        return this.selectStar;
    }

    private void SetSelectStar(SelectStarExpression value)
    {
        this.selectStar = value;
    }

    /// <summary>
    /// Returns null when no query specification matched, so callers need only check the result.
    /// </summary>
    public FromClause GetFromClause()
    {
        if (GetQuerySpecification() != null)
        {
            return GetQuerySpecification().FromClause;
        }
        return null;
    }

    public override void Visit(SelectStarExpression node)
    {
        // A later matching node overwrites an earlier one, so the last match in traversal order is
        // kept; the same holds in the other two Visit overrides.
        if (ContainsPosition(node))
        {
            SetSelectStar(node);
        }
        base.Visit(node);
    }

    public override void Visit(StatementWithCtesAndXmlNamespaces node)
    {
        if (ContainsPosition(node))
        {
            SetStatement(node);
        }
        base.Visit(node);
    }

    public override void Visit(QuerySpecification node)
    {
        if (ContainsPosition(node))
        {
            SetQuerySpecification(node);
        }
        base.Visit(node);
    }
}
