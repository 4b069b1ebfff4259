/*
 * Collects the output columns of one derived table, a subquery used in a FROM clause, into a
 * single ColumnInfo. The constructor stores the QueryDerivedTable and passes line and column to
 * PositionFilterVisitor. When the visitor walks a tree, Visit(QuerySpecification) builds the entry
 * from the first SELECT it reaches and sets visited so later ones add nothing. For a
 * BinaryQueryExpression such as a UNION, the first branch is visited directly and
 * firstQueryVisited is set, so the names come from the leftmost SELECT. Callers read the result
 * through GetColumns afterwards, and each method runs between hooks from
 * DerivedTableColumnVisitorAspects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

internal sealed class DerivedTableColumnVisitor : PositionFilterVisitor
{
    private QueryDerivedTable derivedTable;
    /// <summary>
    /// Set once the first branch of a binary query has been handled; together with visited it stops
    /// any further QuerySpecification from adding an entry.
    /// </summary>
    private bool firstQueryVisited;
    private bool visited;
    /// <summary>
    /// Created empty through SetColumns in the constructor and appended to only by
    /// Visit(QuerySpecification).
    /// </summary>
    private List<ColumnInfo> columns;

    public List<ColumnInfo> GetColumns()
    {
        List<ColumnInfo> result = null;
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        DerivedTableColumnVisitorAspects.GetColumnsAspect.OnEntry(args);
        try
        {
            // Returns the live list rather than a copy, so changes a caller makes to it, or to the
            // ColumnInfo in it, are visible to the visitor.
            result = this.columns;
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            DerivedTableColumnVisitorAspects.GetColumnsAspect.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return result;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            DerivedTableColumnVisitorAspects.GetColumnsAspect.OnExit(args);
        }
        return result;
    }

    private void SetColumns(List<ColumnInfo> value)
    {
        Arguments<List<ColumnInfo>> arguments = new Arguments<List<ColumnInfo>>();
        arguments.Arg0 = value;
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        DerivedTableColumnVisitorAspects.SetColumnsAspect.OnEntry(args);
        try
        {
            this.columns = value;
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            DerivedTableColumnVisitorAspects.SetColumnsAspect.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            DerivedTableColumnVisitorAspects.SetColumnsAspect.OnExit(args);
        }
    }

    public DerivedTableColumnVisitor(QueryDerivedTable query, int line, int column) : base(line, column)
    {
        Arguments<QueryDerivedTable, int, int> arguments = new Arguments<QueryDerivedTable, int, int>();
        arguments.Arg0 = query;
        arguments.Arg1 = line;
        arguments.Arg2 = column;
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        DerivedTableColumnVisitorAspects.ConstructorAspect.OnEntry(args);
        try
        {
            // firstQueryVisited keeps its default of false, so with both flags cleared the first
            // SELECT reached will be recorded.
            this.SetColumns(new List<ColumnInfo>());
            this.derivedTable = query;
            this.visited = false;
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            DerivedTableColumnVisitorAspects.ConstructorAspect.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            DerivedTableColumnVisitorAspects.ConstructorAspect.OnExit(args);
        }
    }

    public override void Visit(BinaryQueryExpression node)
    {
        Arguments<BinaryQueryExpression> arguments = new Arguments<BinaryQueryExpression>();
        arguments.Arg0 = node;
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        DerivedTableColumnVisitorAspects.VisitBinaryQueryExpressionAspect.OnEntry(args);
        try
        {
            // Only a plain SELECT as the first operand is handled here; a parenthesized or nested
            // binary operand is left to the base traversal. For SELECT a FROM x UNION SELECT b
            // FROM y, the name recorded is a.
            if (node.FirstQueryExpression is QuerySpecification)
            {
                this.Visit((QuerySpecification) node.FirstQueryExpression);
                // Set after the direct visit, which has already set visited, so the right-hand
                // branch cannot add a second entry if it is reached later.
                firstQueryVisited = true;
            }
            base.Visit(node);
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            DerivedTableColumnVisitorAspects.VisitBinaryQueryExpressionAspect.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            DerivedTableColumnVisitorAspects.VisitBinaryQueryExpressionAspect.OnExit(args);
        }
    }

    public override void Visit(QuerySpecification node)
    {
        Arguments<QuerySpecification> arguments = new Arguments<QuerySpecification>();
        arguments.Arg0 = node;
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        DerivedTableColumnVisitorAspects.VisitQuerySpecificationAspect.OnEntry(args);
        try
        {
            if (!this.firstQueryVisited && !this.visited)
            {
                ColumnInfo info = new ColumnInfo();
                info.IsDerived = false;
                // With no alias, QuotedQualifier and Qualifier stay empty rather than null, so callers
                // can prefix column names with them directly.
                if (this.derivedTable.Alias == null)
                {
                    info.QuotedQualifier = "";
                    info.Qualifier = "";
                }
                else
                {
                    // QuotedQualifier keeps the alias quoted the way it was written, while Qualifier
                    // holds the bare value. Both end with a dot, so an alias t gives "t.".
                    info.QuotedQualifier = this.WrapInQuotes(this.derivedTable.Alias.Value, this.derivedTable.Alias.QuoteType) + ".";
                    info.Qualifier = this.derivedTable.Alias.Value + ".";
                }

                // An explicit column list, as in AS t(a, b), names the columns; the select list below
                // names them only when there is none.
                info.ColumnList = (from Identifier identifier in this.derivedTable.Columns select this.WrapInQuotes(identifier)).ToList<string>();
                // The entry is added before its ColumnList is filled; the loop below appends to
                // that same list object, so the stored entry ends up complete.
                this.GetColumns().Add(info);
                // Each element adds exactly one name, in select-list order.
                foreach (SelectElement selectElement in info.ColumnList.Count > 0 ? Enumerable.Empty<SelectElement>() : node.SelectElements)
                {
                    if (selectElement is SelectScalarExpression)
                    {
                        SelectScalarExpression scalar = (SelectScalarExpression) selectElement;
                        if (scalar.ColumnName != null)
                        {
                            // An identifier alias wins, as in SELECT price * qty AS [total], whose
                            // value and original quote type go to WrapInQuotes.
                            if (scalar.ColumnName.Identifier != null)
                            {
                                Identifier alias = scalar.ColumnName.Identifier;
                                info.ColumnList.Add(this.WrapInQuotes(alias.Value, alias.QuoteType));
                            }
                            else if (scalar.ColumnName.ValueExpression is StringLiteral)
                            {
                                // For SELECT x AS 'total' the text is 'total', so the name is
                                // rebuilt from Value as a bracketed name; text lacking either
                                // quote is added just as returned.
                                string text = FragmentText.GetFragmentText(scalar.ColumnName);
                                // A string-literal column name is checked for a leading and
                                // trailing quote. When both are present it is re-quoted in square
                                // brackets from its Value, and the raw text is skipped.
                                if (text.First() == '\'' && text.Last() == '\'')
                                {
                                    info.ColumnList.Add(this.WrapInQuotes(scalar.ColumnName.Value, QuoteType.SquareBracket));
                                    continue;
                                }

                                info.ColumnList.Add(text);
                            }
                            else
                                info.ColumnList.Add("[" + FragmentText.GetFragmentText(scalar.ColumnName) + "]");
                        }
                        else if (scalar.Expression is ColumnReferenceExpression)
                        {
                            // With no alias, a column reference is named by its last part, so
                            // s.[OrderId] passes OrderId and its square-bracket quote type to
                            // WrapInQuotes.
                            Identifier lastPart = 
                                ((ColumnReferenceExpression)scalar.Expression).MultiPartIdentifier.Identifiers
                                    .Last<Identifier>();
                            info.ColumnList.Add(this.WrapInQuotes(lastPart.Value, lastPart.QuoteType));
                        }
                        else
                            info.ColumnList.Add("[" + FragmentText.GetFragmentText(selectElement) + "]");
                    }
                    else if (selectElement is SelectStarExpression)
                        info.ColumnList.Add("*");
                    else
                        info.ColumnList.Add("[" + FragmentText.GetFragmentText(selectElement) + "]");
                }

                // Set only after the entry is complete, and base.Visit is called only inside this
                // block, so later QuerySpecification nodes, such as subqueries in the select list
                // or later union branches, are ignored here and their children are not visited by
                // this override.
                this.visited = true;
                base.Visit(node);
            }
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            DerivedTableColumnVisitorAspects.VisitQuerySpecificationAspect.OnException(args);
            // If the handler drops an exception thrown while filling the list, the entry already
            // added keeps a partial ColumnList and visited stays false, so a later SELECT can
            // still add another entry.
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            DerivedTableColumnVisitorAspects.VisitQuerySpecificationAspect.OnExit(args);
        }
    }

    /// <summary>
    /// Passes the identifier's value and quote type to the two-argument overload; the column-list
    /// query for AS t(a, b) uses this form.
    /// </summary>
    private string WrapInQuotes(Identifier identifier)
    {
        return this.WrapInQuotes(identifier.Value, identifier.QuoteType);
    }

    /// <summary>
    /// Runs once before the type is first used, so the aspect handlers exist before the constructor
    /// or any Visit method calls them.
    /// </summary>
    static DerivedTableColumnVisitor()
    {
        DerivedTableColumnVisitorAspects.Initialize();
    }
}
