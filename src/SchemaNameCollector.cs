/*
 * Picks out the name at a given line and column while a ScriptDom visitor walks a T-SQL tree,
 * taking column references, function calls and schema object names that pass the inherited
 * ContainsPosition check. Each match overwrites the stored name, so GetSchemaName returns the last
 * one reached, or null if none matched.
 */
using Microsoft.SqlServer.TransactSql.ScriptDom;

internal sealed class SchemaNameCollector : PositionFilterVisitor
{
    SchemaObjectName schemaName;

    public SchemaNameCollector(int line, int column)
        : base(line, column)
    {
    }

    public SchemaObjectName GetSchemaName()
    {
        return this.schemaName;
    }

    private void SetSchemaName(SchemaObjectName value)
    {
        this.schemaName = value;
    }

    public override void Visit(ColumnReferenceExpression node)
    {
        if (!this.ContainsPosition(node))
        {
            // Nodes that fail the position check return here, before base.Visit runs.
            return;
        }

        if (node.MultiPartIdentifier != null)
        {
            // A reference such as t.col is copied part by part into a new SchemaObjectName.
            SchemaObjectName name = new SchemaObjectName();
            foreach (Identifier identifier in node.MultiPartIdentifier.Identifiers)
            {
                name.Identifiers.Add(identifier);
            }
            this.SetSchemaName(name);
        }
        base.Visit(node);
    }

    public override void Visit(FunctionCall node)
    {
        if (!this.ContainsPosition(node))
        {
            return;
        }

        SchemaObjectName name = new SchemaObjectName();
        // For dbo.fn(...) the target part dbo goes in first and fn is appended, giving dbo.fn;
        // without a multi-part target only fn is kept.
        MultiPartIdentifierCallTarget callTarget = node.CallTarget as MultiPartIdentifierCallTarget;
        if (callTarget != null)
        {
            MultiPartIdentifier target = callTarget.MultiPartIdentifier;
            if (target != null)
            {
                foreach (Identifier identifier in target.Identifiers)
                {
                    name.Identifiers.Add(identifier);
                }
            }
        }
        name.Identifiers.Add(node.FunctionName);
        this.SetSchemaName(name);
        base.Visit(node);
    }

    public override void Visit(SchemaObjectName node)
    {
        if (!this.ContainsPosition(node))
        {
            return;
        }

        this.SetSchemaName(node);
        base.Visit(node);
    }
}
