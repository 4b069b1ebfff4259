/*
 * Collects, from a T-SQL ScriptDom tree, the table sources that the query around a given line and
 * column can refer to, as ColumnInfo entries in one shared list. The position goes to the
 * PositionFilterVisitor base, and the visit methods add entries for derived tables, table
 * variables, named tables and table-valued functions. Columns of a derived table come from a
 * DerivedTableColumnVisitor. Its node is then kept in derivedTable, so that named tables and
 * functions inside it are skipped. Table variables are matched only against a list given through
 * SetVariables before the walk; without that list they add nothing.
 */
using System; using System.Linq;
using System.Collections.Generic;
using Microsoft.SqlServer.TransactSql.ScriptDom;

internal sealed class QueryReferenceCollector : PositionFilterVisitor
{
    private List<ColumnInfo> sources;
    private List<ColumnInfo> variables;
    /// <summary>
    /// The last derived table accepted by Visit(QueryDerivedTable), or null before any; the later
    /// visit methods test nodes against it.
    /// </summary>
    private QueryDerivedTable derivedTable;

    public List<ColumnInfo> GetSources()
    {
        return this.sources;
    }

    private void SetSources(List<ColumnInfo> sources)
    {
        this.sources = sources;
    }

    public QueryReferenceCollector(int line, int column)
        : base(line, column)
    {
        this.SetSources(new List<ColumnInfo>());
    }

    public void SetVariables(List<ColumnInfo> variables)
    {
        this.variables = variables;
    }

    public override void Visit(QueryDerivedTable node)
    {
        // A derived table nested inside the one already recorded is skipped, so only the outermost
        // one's columns are added and derivedTable stays on that outer node.
        if (this.derivedTable != null && this.IsEnclosing(this.derivedTable, node))
        {
            return;
        }
        this.derivedTable = node;
        DerivedTableColumnVisitor derivedTableVisitor = new DerivedTableColumnVisitor(node, this.StartLine, this.StartColumn);
        // The child visitor gets the same position as this one, so it reads the derived table's
        // columns under the same position filter.
        node.AcceptChildren(derivedTableVisitor);
        this.GetSources().AddRange(derivedTableVisitor.GetColumns());
        base.Visit(node);
    }

    public override void Visit(VariableTableReference node)
    {
        // Matching is by exact variable name through FirstOrDefault, so with duplicate names only
        // the first entry is used.
        ColumnInfo variable = this.variables == null ? null : this.variables.FirstOrDefault(x => x.VariableName == node.Variable.Name);
        if (variable != null)
        {
            string aliasValue = node.Alias == null ? null : node.Alias.Value;
            // With a non-empty alias, the entry from Clone gets the alias qualifier. Without one,
            // the entry from the variables list is itself updated and added.
            if (!string.IsNullOrEmpty(aliasValue))
            {
                variable = variable.Clone();
            }
            // With no alias both qualifiers are empty strings. Otherwise each is the alias
            // followed by resource string 49804.
            variable.QuotedQualifier = node.Alias != null ? this.WrapInQuotes(node.Alias.Value, node.Alias.QuoteType) + ResourceStrings.GetString(49804) : "";
            variable.Qualifier = node.Alias != null ? node.Alias.Value + ResourceStrings.GetString(49804) : "";
            this.GetSources().Add(variable);
        }
        base.Visit(node);
    }

    public override void Visit(NamedTableReference node)
    {
        // Named tables inside the recorded derived table are left to that table's own column
        // visitor.
        if (this.IsEnclosing(this.derivedTable, node))
        {
            return;
        }
        ColumnInfo source = new ColumnInfo();
        // Each name part is stored twice: QuotedName, QuotedServer, QuotedDatabase and QuotedSchema
        // hold the quoted form, while Name, Server, Database and Schema hold the plain value.
        source.QuotedName = this.WrapInQuotes(node.SchemaObject.BaseIdentifier.Value, node.SchemaObject.BaseIdentifier.QuoteType);
        source.Name = node.SchemaObject.BaseIdentifier.Value;
        // Server, database and schema parts are set only when present in the name. The server part
        // is kept on the entry but never goes into either qualifier.
        if (node.SchemaObject.ServerIdentifier != null)
        {
            string serverName = node.SchemaObject.ServerIdentifier.Value;
            source.QuotedServer = this.WrapInQuotes(serverName, node.SchemaObject.ServerIdentifier.QuoteType);
            source.Server = serverName;
        }
        if (node.SchemaObject.DatabaseIdentifier != null)
        {
            source.QuotedDatabase = this.WrapInQuotes(node.SchemaObject.DatabaseIdentifier.Value, node.SchemaObject.DatabaseIdentifier.QuoteType);
            source.Database = node.SchemaObject.DatabaseIdentifier.Value;
        }
        if (node.SchemaObject.SchemaIdentifier != null)
        {
            source.QuotedSchema = this.WrapInQuotes(node.SchemaObject.SchemaIdentifier.Value, node.SchemaObject.SchemaIdentifier.QuoteType);
            source.Schema = node.SchemaObject.SchemaIdentifier.Value;
        }
        string separator = ResourceStrings.GetString(49802);
        if (node.Alias == null)
        {
            // Without an alias the qualifier is built from the object name, with database and
            // schema prepended when they are not empty strings. For example, schema dbo and table
            // T give dbo, separator, T, separator.
            source.QuotedQualifier = string.Concat(source.QuotedDatabase == "" ? "" : source.QuotedDatabase + separator, source.QuotedSchema == "" ? "" : source.QuotedSchema + separator, source.QuotedName, separator);
            source.Qualifier = string.Concat(source.Database == "" ? "" : source.Database + separator, source.Schema == "" ? "" : source.Schema + separator, source.Name, separator);
        }
        else
        {
            // An alias replaces the whole multi-part name in the qualifier.
            source.QuotedQualifier = this.WrapInQuotes(node.Alias.Value, node.Alias.QuoteType) + separator;
            source.Qualifier = node.Alias.Value + separator;
        }
        this.GetSources().Add(source);
        base.Visit(node);
    }

    public override void Visit(SchemaObjectFunctionTableReference node)
    {
        if (this.IsEnclosing(this.derivedTable, node))
        {
            return;
        }
        ColumnInfo source = new ColumnInfo();
        // IsDerived is taken from EmbeddedResourceReader.GetIntValue(1), which is read as true
        // whenever it is not zero.
        source.IsDerived = EmbeddedResourceReader.GetIntValue(1) != 0;
        SchemaObjectName schemaObject = node.SchemaObject;
        source.QuotedName = this.WrapInQuotes(schemaObject.BaseIdentifier.Value, schemaObject.BaseIdentifier.QuoteType);
        source.Name = schemaObject.BaseIdentifier.Value;
        if (node.SchemaObject.ServerIdentifier != null)
        {
            string serverName = node.SchemaObject.ServerIdentifier.Value;
            source.QuotedServer = this.WrapInQuotes(serverName, node.SchemaObject.ServerIdentifier.QuoteType);
            source.Server = serverName;
        }
        if (node.SchemaObject.DatabaseIdentifier != null)
        {
            source.QuotedDatabase = this.WrapInQuotes(schemaObject.DatabaseIdentifier.Value, schemaObject.DatabaseIdentifier.QuoteType);
            source.Database = schemaObject.DatabaseIdentifier.Value;
        }
        if (schemaObject.SchemaIdentifier != null)
        {
            source.QuotedSchema = this.WrapInQuotes(schemaObject.SchemaIdentifier.Value, schemaObject.SchemaIdentifier.QuoteType);
            source.Schema = schemaObject.SchemaIdentifier.Value;
        }
        // Unlike named tables, a function with no alias gets empty qualifiers rather than one
        // built from its name. The separator here is resource string 49800.
        source.QuotedQualifier = node.Alias != null ? this.WrapInQuotes(node.Alias.Value, node.Alias.QuoteType) + ResourceStrings.GetString(49800) : "";
        source.Qualifier = node.Alias != null ? node.Alias.Value + ResourceStrings.GetString(49800) : "";
        // The column aliases from the reference are stored in quoted form, in the order they
        // appear.
        source.ColumnList = node.Columns.Select(this.GetQuotedAlias).ToList();
        this.GetSources().Add(source);
        base.Visit(node);
    }

    private string GetQuotedAlias(Identifier identifier)
    {
        return this.WrapInQuotes(identifier.Value, identifier.QuoteType);
    }
}
