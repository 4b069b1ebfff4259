using System;
using System.Collections.Generic;
using System.Linq;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

/// <summary>
/// One column or derived-table record. Every string field starts as an empty string rather than
/// null, so callers can concatenate fields without null checks. IsDerived defaults to true.
/// </summary>
internal sealed class ColumnInfo
{
    public string Prefix = "";

    public string Suffix = "";

    public string SourceName = "";

    public string SourceAlias = "";

    public string TableName = "";

    public string ColumnName = "";

    public string Expression = "";

    public string QuotedName = "";

    public string Alias = "";

    public string QualifiedName = "";

    public string Definition = "";

    public List<string> ColumnList = new List<string>();

    public bool IsDerived = true;

    public bool MatchesColumn(string a, string s)
    {
        bool result = false;
        Arguments<string, string> arguments = new Arguments<string, string>();
        arguments.Arg0 = a;
        arguments.Arg1 = s;
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        ColumnInfoAspects.MatchesColumnAspect.OnEntry(args);
        try
        {
            // Both parts must match using ordinal, case-sensitive string equality. The plain name
            // must equal a, and the quoted form must equal s.
            result = this.ColumnName == a && (this.QuotedName == s);
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            ColumnInfoAspects.MatchesColumnAspect.OnException(args);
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
            ColumnInfoAspects.MatchesColumnAspect.OnExit(args);
        }
        return result;
    }

    public override string ToString() 
    {
        // Produces a debug-style text that mixes in literal ") AS " and " OUTPUT " markers.
        // ColumnList is joined with commas and no spaces, so ["a","b"] prints as "a,b".
        return string.Concat(this.SourceName, ".", this.TableName, ".", this.Expression, ") AS ", this.Alias, "(", string.Join(",", this.ColumnList), ") OUTPUT ", this.Definition);
    }

    public ColumnInfo Clone()
    {
        ColumnInfo result = null;
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        ColumnInfoAspects.CloneAspect.OnEntry(args);
        try
        {
            // The strings are immutable and can be shared, but ColumnList is copied with ToList.
            // This keeps later changes to the clone's list from affecting the original.
            result = new ColumnInfo
            {
                Prefix = this.Prefix,
                Suffix = this.Suffix,
                SourceName = this.SourceName,
                SourceAlias = this.SourceAlias,
                TableName = this.TableName,
                ColumnName = this.ColumnName,
                Expression = this.Expression,
                QuotedName = this.QuotedName,
                Alias = this.Alias,
                QualifiedName = this.QualifiedName,
                Definition = this.Definition,
                IsDerived = this.IsDerived,
                ColumnList = this.ColumnList.ToList<string>()
            };
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            ColumnInfoAspects.CloneAspect.OnException(args);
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
            ColumnInfoAspects.CloneAspect.OnExit(args);
        }
        return result;
    }

    public ColumnInfo()
    {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        ColumnInfoAspects.ConstructorAspect.OnEntry(args);
        try
        {
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            ColumnInfoAspects.ConstructorAspect.OnException(args);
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
            ColumnInfoAspects.ConstructorAspect.OnExit(args);
        }
    }

    static ColumnInfo()
    {
        ColumnInfoAspects.Initialize();
    }
}
