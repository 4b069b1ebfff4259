/*
 * Holds one named table-like source: its server, database, schema and object name, each kept in
 * quoted and plain form, plus a qualifier, a variable name and the column names it exposes.
 * MatchesName compares only the plain schema and name, ToString joins the quoted parts into one
 * text, and Clone makes an independent copy. Each method and the constructor run their body
 * between OnEntry, OnException and OnExit calls on handlers in ColumnInfoAspects, which the static
 * constructor initializes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

internal sealed class ColumnInfo
{
    /// <summary>
    /// Every string field starts as an empty string rather than null, so ToString and MatchesName
    /// work on a fresh instance.
    /// </summary>
    public string QuotedServer = "";

    public string Server = "";

    public string QuotedDatabase = "";

    public string Database = "";

    public string QuotedSchema = "";

    public string Schema = "";

    public string QuotedName = "";

    public string Name = "";

    public string QuotedQualifier = "";

    public string Qualifier = "";

    public string VariableName = "";

    /// <summary>
    /// ToString joins these with commas and no spaces, so [a] and [b] give [a],[b].
    /// </summary>
    public List<string> ColumnList = new List<string>();

    /// <summary>
    /// Starts true; the derived-table visitor sets it false on the entries it builds.
    /// </summary>
    public bool IsDerived = true;

    public bool MatchesName(string schema, string name)
    {
        // Stays false if the comparison never completes, so false is returned when the exception
        // handler asks to continue or return.
        bool result = false;
        Arguments<string, string> arguments = new Arguments<string, string>();
        arguments.Arg0 = schema;
        arguments.Arg1 = name;
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        ColumnInfoAspects.MatchesNameAspect.OnEntry(args);
        try
        {
            // Both parts must match using ordinal, case-sensitive string equality. The plain schema
            // must equal schema, and the plain name must equal name.
            result = this.Schema == schema && (this.Name == name);
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            ColumnInfoAspects.MatchesNameAspect.OnException(args);
            // The handler's FlowBehavior picks the outcome: Continue or Return drop the exception
            // and return the current result, ThrowException throws whatever the handler left in
            // args.Exception, and any other value rethrows the original with its stack trace.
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
            ColumnInfoAspects.MatchesNameAspect.OnExit(args);
        }
        return result;
    }

    public override string ToString() 
    {
        return string.Concat(this.QuotedDatabase, ".", this.QuotedSchema, ".", this.QuotedName, ") AS ", this.QuotedQualifier, "(", string.Join(",", this.ColumnList), ") OUTPUT ", this.VariableName);
    }

    public ColumnInfo Clone()
    {
        ColumnInfo result = null;
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        ColumnInfoAspects.CloneAspect.OnEntry(args);
        try
        {
            // ToList builds a new list, so adding to or removing from the clone's ColumnList
            // leaves this instance's list untouched.
            result = new ColumnInfo
            {
                QuotedServer = this.QuotedServer,
                Server = this.Server,
                QuotedDatabase = this.QuotedDatabase,
                Database = this.Database,
                QuotedSchema = this.QuotedSchema,
                Schema = this.Schema,
                QuotedName = this.QuotedName,
                Name = this.Name,
                QuotedQualifier = this.QuotedQualifier,
                Qualifier = this.Qualifier,
                VariableName = this.VariableName,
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
        // Field initializers have already run before this body, so the entry hook sees empty
        // strings, an empty ColumnList and IsDerived true.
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

    /// <summary>
    /// Runs once before the type is first used, so the aspect handlers exist before any method
    /// calls them.
    /// </summary>
    static ColumnInfo()
    {
        ColumnInfoAspects.Initialize();
    }
}
