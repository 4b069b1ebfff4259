/*
 * Turns the rows of SQL Server result grids into T-SQL INSERT text, one statement per row into a
 * bracketed [TableN] table, and sends it to the query editor or the clipboard according to Target.
 * FormatterBase supplies the shared steps: name quoting, the row loop, and per-cell literals from
 * FormatValue, which hands off to BuildLiteral to choose a format by runtime type. GridInserter
 * converts only the focused grid in one pass. GridRowExporter converts every grid through a
 * SearchWorker whose Payload carries first the total row count, then the collected text. Run must
 * set gridControls and Target before any output step reads them.
 */
using System.Linq;

internal class FormatterBase : StatementWriter
{
    /// <summary>
    /// Grids found by the last Run. BuildStatements uses a grid's position here for its table
    /// number, TryGetAllStatements walks it in order, and TryCopyToBuffer clears it after output.
    /// </summary>
    protected System.Collections.Generic.IList<Microsoft.SqlServer.Management.UI.Grid.GridControl> gridControls;

    public FormatterBase(AddinHost host)
        : base(host)
    {
    }

    /// <summary>The name in brackets, a closing bracket in it doubled.</summary>
    protected static string QuoteName(string name)
    {
        // Doubling keeps a bracket inside the name from ending the quoted identifier, so a]b
        // becomes [a]]b]. A null name throws at Replace.
        return "[" + name.Replace("]", "]]") + "]";
    }

    /// <summary>The storage's column names in brackets, comma separated.</summary>
    protected static string ColumnNames(Microsoft.SqlServer.Management.UI.Grid.StorageViewBase storage)
    {
        // Names follow column indexes 0 to NumColumns()-1, the same order AppendStatements uses
        // for values, so names and values line up. Columns Id and Name give [Id], [Name], and no
        // columns give an empty string.
        return string.Join(", ", Enumerable.Range(0, storage.NumColumns()).Select(c => QuoteName(storage.GetColumnInfo(c).GetName())));
    }

    /// <summary>The value as a T-SQL literal; NULL for DBNull.</summary>
    protected string Literal(object value, string type_name, bool trim_text)
    {
        // DBNull is tested first so a database NULL never reaches FormatValue. A plain null value
        // is not handled and throws at GetType. The runtime type picks the format branch, and
        // type_name only refines it.
        return value is System.DBNull ? "NULL" : FormatValue(value.GetType(), value, trim_text, type_name);
    }

    protected string CellLiteral(Microsoft.SqlServer.Management.UI.Grid.StorageViewBase storage, long row, int column)
    {
        // The column's SQL type name goes along as type_name so BuildLiteral can format date
        // columns that share one .NET type differently. The trim setting is read again for every
        // cell.
        return Literal(storage.GetCellData(row, column), storage.GetColumnInfo(column).GetDataTypeName(), SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Default.TrimGridValues);
    }

    /// <summary>
    /// One INSERT a row of the grid, into a table named after the grid's place among the results
    /// ("Table1" for the first).
    /// </summary>
    protected string BuildStatements(Microsoft.SqlServer.Management.UI.Grid.GridControl grid)
    {
        System.Text.StringBuilder collector = new System.Text.StringBuilder();
        // The table number is the grid's list position plus one, and a grid missing from
        // gridControls gets IndexOf -1 and so [Table0]. The rowDone callback does nothing because
        // no progress is reported on this path.
        AppendStatements(grid, gridControls.IndexOf(grid) + 1, collector, row => { });
        return collector.ToString();
    }

    /// <summary>Appends the grid's INSERTs, calling rowDone after each row.</summary>
    protected void AppendStatements(Microsoft.SqlServer.Management.UI.Grid.GridControl grid, int tableIndex, System.Text.StringBuilder collector, System.Action<long> rowDone)
    {
        Microsoft.SqlServer.Management.UI.Grid.StorageViewBase storage = grid.GridStorage;
        // Names are built once per grid and reused for every row.
        string names = ColumnNames(storage);
        for (long row = 0; row < storage.NumRows(); row++)
        {
            // With columns Id and Name, table index 1 and a row holding 7 and DBNull, the line is
            // INSERT INTO [Table1] ([Id], [Name]) VALUES (7, NULL). string.Join runs the Select at
            // once, so the lambda reads the current row.
            collector.AppendLine("INSERT INTO [Table" + tableIndex + "] (" + names + ") VALUES ("
                + string.Join(", ", Enumerable.Range(0, storage.NumColumns()).Select(c => CellLiteral(storage, row, c))) + ")");
            // rowDone gets the zero-based row index after that row's line is appended, so for a
            // grid of n rows the last call passes n-1.
            rowDone(row);
        }
    }

    /// <summary>
    /// Virtual, so a derived formatter can replace the whole literal step. It wraps BuildLiteral in
    /// the FormatValueAspect hooks and passes it a quote flag read from the embedded resource, not
    /// one chosen by the caller.
    /// </summary>
    protected virtual string FormatValue(System.Type value_type, object value, bool trim_text, string type_name)
    {
        string result = null;

        PostSharp.Aspects.MethodExecutionArgs args = new PostSharp.Aspects.MethodExecutionArgs(null, new PostSharp.Aspects.Internals.Arguments<System.Type, object, bool, string>
        {
            Arg0 = value_type,
            Arg1 = value,
            Arg2 = trim_text,
            Arg3 = type_name
        });
        FormatterBaseAspects.FormatValueAspect.OnEntry(args);
        try
        {
            result = this.BuildLiteral(value_type, value, trim_text, type_name, EmbeddedResourceReader.GetIntValue(1) != 0);
        }
        catch (System.Exception e)
        {
            args.Exception = e;
            FormatterBaseAspects.FormatValueAspect.OnException(args);
            // OnException picks the exit through FlowBehavior. Default and RethrowException
            // rethrow the original exception with its stack, Continue and Return swallow it, and
            // ThrowException throws whatever args.Exception holds after the hook. A value not
            // listed leaves the switch and reaches the return below.
            switch (args.FlowBehavior)
            {
                case PostSharp.Aspects.FlowBehavior.Default:
                case PostSharp.Aspects.FlowBehavior.RethrowException:
                    throw;

                case PostSharp.Aspects.FlowBehavior.Continue:
                case PostSharp.Aspects.FlowBehavior.Return:
                    args.Exception = null;
                    // result is still null here because the exception came before BuildLiteral's
                    // value was assigned, so the caller gets a null literal.
                    return result;

                case PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw args.Exception;
            }
        }
        finally
        {
            // Runs on every exit, the return inside the switch included, so OnExit follows each
            // call whose OnEntry returned.
            FormatterBaseAspects.FormatValueAspect.OnExit(args);
        }
        return result;
    }

    /// <summary>
    /// Branches are tried in order on the exact runtime type with ==, and anything unmatched falls
    /// to the last branch. quote_output decides whether strings, Guids and date and time values get
    /// delimiters. Byte arrays, numbers and booleans ignore it.
    /// </summary>
    protected string BuildLiteral(System.Type value_type, object value, bool trim_text, string type_name, bool quote_output)
    {
        string result = null;

        PostSharp.Aspects.MethodExecutionArgs args = new PostSharp.Aspects.MethodExecutionArgs(null, new PostSharp.Aspects.Internals.Arguments<System.Type, object, bool, string, bool>
        {
            Arg0 = value_type,
            Arg1 = value,
            Arg2 = trim_text,
            Arg3 = type_name,
            Arg4 = quote_output
        });

        FormatterBaseAspects.BuildLiteralAspect.OnEntry(args);
        try
        {
            if (value_type == typeof(string))
            {
                // Without quoting, the raw text goes out unchanged, with no replacement and no
                // trimming even when trim_text is set.
                if (!quote_output)
                {
                    result = value.ToString();
                }
                else
                {
                    // The prefix choice starts from a resource default and is switched only for
                    // the three type names compared below. It selects which opening delimiter is
                    // used.
                    bool prefixed = EmbeddedResourceReader.GetIntValue(0) != 0;
                    if (type_name == ResourceStrings.GetString(40354) || type_name == ResourceStrings.GetString(40363) || type_name == ResourceStrings.GetString(40405))
                    {
                        prefixed = EmbeddedResourceReader.GetIntValue(1) != 0;
                    }
                    // The replacement runs before the delimiters are added, so only characters
                    // inside the value are rewritten and the closing delimiter appended later
                    // stays as is.
                    string text = value.ToString().Replace(ResourceStrings.GetString(40415), ResourceStrings.GetString(40413));
                    // Trim removes leading and trailing white space from the value only, after the
                    // replacement. The delimiters go around the trimmed text.
                    if (trim_text)
                    {
                        text = string.Concat(prefixed ? ResourceStrings.GetString(40408) : ResourceStrings.GetString(40415), text.Trim(), ResourceStrings.GetString(40415));
                    }
                    else
                    {
                        text = string.Concat(prefixed ? ResourceStrings.GetString(40408) : ResourceStrings.GetString(40415), text, ResourceStrings.GetString(40415));
                    }
                    result = text;
                }
            }
            else if (value_type == typeof(System.Guid))
            {
                if (!quote_output)
                {
                    result = value.ToString();
                }
                else
                {
                    // Guid.ToString gives lowercase hex in the 8-4-4-4-12 form. ToUpper turns it
                    // to uppercase before the same delimiter the string branch uses is put around
                    // it.
                    result = ResourceStrings.GetString(40415) + value.ToString().ToUpper() + ResourceStrings.GetString(40415);
                }
            }
            else if (value_type == typeof(byte[]))
            {
                // BitConverter.ToString writes uppercase hex pairs joined by hyphens, so bytes
                // 0x01 and 0xAB give 01-AB. Every occurrence of the resource string is then
                // removed and the prefix added. An empty array leaves only the prefix.
                result = ResourceStrings.GetString(40391) + System.BitConverter.ToString((byte[])value).Replace(ResourceStrings.GetString(40386), "");
            }
            else if (value_type == typeof(System.DateTime))
            {
                string format;
                // Several SQL date types arrive as DateTime, so the column's type name picks the
                // format. Two names get their own format and every other name shares the third.
                if (type_name == ResourceStrings.GetString(40384))
                {
                    format = ResourceStrings.GetString(40438);
                }
                else if (type_name == ResourceStrings.GetString(40426))
                {
                    format = ResourceStrings.GetString(40471);
                }
                else
                {
                    format = ResourceStrings.GetString(40474);
                }
                // The invariant culture keeps the calendar and separators fixed, whatever the
                // user's locale.
                string text = ((System.DateTime)value).ToString(format, System.Globalization.CultureInfo.InvariantCulture);
                if (!quote_output)
                {
                    result = text;
                }
                else
                {
                    result = ResourceStrings.GetString(40415) + text + ResourceStrings.GetString(40415);
                }
            }
            else if (value_type == typeof(System.DateTimeOffset))
            {
                // Every DateTimeOffset uses one format regardless of type_name, again with the
                // invariant culture.
                string text = ((System.DateTimeOffset)value).ToString(ResourceStrings.GetString(40498), System.Globalization.CultureInfo.InvariantCulture);
                if (!quote_output)
                {
                    result = text;
                }
                else
                {
                    result = ResourceStrings.GetString(40415) + text + ResourceStrings.GetString(40415);
                }
            }
            else if (value_type == typeof(System.TimeSpan))
            {
                // The parameterless ToString uses the constant form [-][d.]hh:mm:ss[.fffffff], so
                // 1 hour 30 minutes gives 01:30:00 and 2 days 5 seconds gives 2.00:00:05.
                string text = ((System.TimeSpan)value).ToString();
                if (!quote_output)
                {
                    result = text;
                }
                else
                {
                    result = ResourceStrings.GetString(40415) + text + ResourceStrings.GetString(40415);
                }
            }
            else if (value_type == typeof(float) || value_type == typeof(double))
            {
                // Float and double each write their own round-trip text, so a float is not widened
                // to double digits and a double keeps all its digits. The invariant culture writes
                // a dot as decimal separator, so the literal does not depend on the user's locale.
                result = ((System.IFormattable)value).ToString("R", System.Globalization.CultureInfo.InvariantCulture);
            }
            else if (value_type == typeof(decimal))
            {
                // Decimal text keeps the value's scale, so 1.50m gives 1.50, and the invariant
                // culture writes a dot.
                result = ((decimal)value).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else if (value_type == typeof(bool))
            {
                // Booleans map to one of two fixed resource strings rather than to True or False.
                if ((bool)value)
                {
                    result = ResourceStrings.GetString(40528);
                }
                else
                {
                    result = ResourceStrings.GetString(40530);
                }
            }
            else if (value_type == typeof(short) || value_type == typeof(int) || value_type == typeof(long) || value_type == typeof(ushort) || value_type == typeof(uint) || value_type == typeof(ulong))
            {
                result = value.ToString();
            }
            else
            {
                // Types not listed above, byte among them, get their plain ToString text with no
                // delimiters.
                result = value.ToString();
            }
        }
        catch (System.Exception e)
        {
            args.Exception = e;
            FormatterBaseAspects.BuildLiteralAspect.OnException(args);
            switch (args.FlowBehavior)
            {
                case PostSharp.Aspects.FlowBehavior.Default:
                case PostSharp.Aspects.FlowBehavior.RethrowException:
                    throw;

                case PostSharp.Aspects.FlowBehavior.Continue:
                case PostSharp.Aspects.FlowBehavior.Return:
                    args.Exception = null;
                    return result;

                case PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw args.Exception;
            }
        }
        finally
        {
            FormatterBaseAspects.BuildLiteralAspect.OnExit(args);
        }

        return result;
    }

    /// <summary>
    /// The runtime runs this once, before the first instance or static member of FormatterBase is
    /// used, so Initialize precedes any hook call in FormatValue or BuildLiteral.
    /// </summary>
    static FormatterBase()
    {
        FormatterBaseAspects.Initialize();
    }
}

/// <summary>
/// A component for generating <c>INSERT</c> T-SQL statements for SQL Server database table(s) results data grid.
/// </summary>
internal sealed partial class GridInserter : FormatterBase
{
    public GridInserter(AddinHost host)
        : base(host)
    {
    }

    /// <summary>
    /// Generates 'INSERT' statements from <see cref="T:Microsoft.SqlServer.Management.UI.Grid.GridControl"/> instance data for the focused result grid (if any).
    /// </summary>
    public override void Run(int target)
    {
        PostSharp.Aspects.MethodExecutionArgs args = new PostSharp.Aspects.MethodExecutionArgs(null, new PostSharp.Aspects.Internals.Arguments<int>
        {
            Arg0 = target
        });
        GridInserterAspects.RunAspect.OnEntry(args);
        try
        {
            // When the feature is disabled, only a message is shown. Target and the grid list stay
            // untouched.
            if (!SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Default.Enabled)
            {
                System.Windows.Forms.MessageBox.Show(ResourceStrings.GetString(40542), ResourceStrings.GetString(40573), (System.Windows.Forms.MessageBoxButtons)EmbeddedResourceReader.GetIntValue(0), (System.Windows.Forms.MessageBoxIcon)EmbeddedResourceReader.GetIntValue(46));
                return;
            }
            // Target is stored before any work. flushToBufferOrClipbourd reads it later to pick
            // the output target.
            Target = target;
            DiagnosticsHost.GridFinder.PopulateCollections();
            gridControls = DiagnosticsHost.GridFinder.Collections.Focus.ControlOrAncestorFocused;
            // Only the first grid whose Focused flag is set is converted. The whole list stays in
            // gridControls because BuildStatements needs the grid's position in it for the table
            // number.
            Microsoft.SqlServer.Management.UI.Grid.GridControl gridControl = gridControls.Where(gc => gc.Focused).FirstOrDefault<Microsoft.SqlServer.Management.UI.Grid.GridControl>();
            // With no focused grid nothing is written and no message appears, though Target and
            // gridControls have already been replaced.
            if (gridControl != null)
            {
                string statements = this.BuildStatements(gridControl);
                this.flushToBufferOrClipbourd(statements);
            }
        }
        catch (System.Exception ex)
        {
            args.Exception = ex;
            GridInserterAspects.RunAspect.OnException(args);
            switch (args.FlowBehavior)
            {
                case PostSharp.Aspects.FlowBehavior.Default:
                case PostSharp.Aspects.FlowBehavior.RethrowException:
                    throw;

                case PostSharp.Aspects.FlowBehavior.Continue:
                case PostSharp.Aspects.FlowBehavior.Return:
                    args.Exception = null;
                    return;

                case PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw args.Exception;
            }
        }
        finally
        {
            GridInserterAspects.RunAspect.OnExit(args);
        }
    }

    /// <summary>
    /// Has its own aspect hooks, so a failure here reaches this method's OnException first and, if
    /// rethrown, Run's as well.
    /// </summary>
    private void flushToBufferOrClipbourd(string statements)
    {
        PostSharp.Aspects.MethodExecutionArgs args = new PostSharp.Aspects.MethodExecutionArgs(null, new PostSharp.Aspects.Internals.Arguments<string>
        {
            Arg0 = statements
        });
        GridInserterAspects.FlushToBufferOrClipboardAspect.OnEntry(args);
        try
        {
            // Only two Target values produce output. Any other value drops the statements
            // silently.
            if (Target == EmbeddedResourceReader.GetIntValue(8))
            {
                try
                {
                    // EditorState is updated before and after the insert. The second call sits in
                    // finally, so it runs even when InsertText throws, and its first argument
                    // comes from a different resource value than the first call's.
                    DiagnosticsHost.EditorState.Update(EmbeddedResourceReader.GetIntValue(0) != 0, EmbeddedResourceReader.GetIntValue(0) != 0);
                    base.InsertText(statements);
                }
                finally
                {
                    DiagnosticsHost.EditorState.Update(EmbeddedResourceReader.GetIntValue(1) != 0, EmbeddedResourceReader.GetIntValue(0) != 0);
                }
            }
            else if (Target == EmbeddedResourceReader.GetIntValue(7))
            {
                // Clipboard.SetText throws ArgumentNullException for empty text, so a grid with no
                // rows, which yields an empty string, lands in OnException before the message box.
                System.Windows.Forms.Clipboard.SetText(statements, (System.Windows.Forms.TextDataFormat)EmbeddedResourceReader.GetIntValue(1));
                System.Windows.Forms.MessageBox.Show(ResourceStrings.GetString(40594), ResourceStrings.GetString(40616), (System.Windows.Forms.MessageBoxButtons)EmbeddedResourceReader.GetIntValue(0), (System.Windows.Forms.MessageBoxIcon)EmbeddedResourceReader.GetIntValue(46));
            }
        }
        catch (System.Exception e)
        {
            args.Exception = e;
            GridInserterAspects.FlushToBufferOrClipboardAspect.OnException(args);
            switch (args.FlowBehavior)
            {
                case PostSharp.Aspects.FlowBehavior.Default:
                case PostSharp.Aspects.FlowBehavior.RethrowException:
                    throw;

                case PostSharp.Aspects.FlowBehavior.Continue:
                case PostSharp.Aspects.FlowBehavior.Return:
                    args.Exception = null;
                    return;

                case PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw args.Exception;
            }
        }
        finally
        {
            GridInserterAspects.FlushToBufferOrClipboardAspect.OnExit(args);
        }
    }

    /// <summary>
    /// Runs once before GridInserter is first used, so GridInserterAspects.Initialize precedes
    /// Run's first hook call.
    /// </summary>
    static GridInserter()
    {
        GridInserterAspects.Initialize();
    }
}

/// <summary>
/// A component for generating <c>INSERT</c> T-SQL statements for SQL Server database table(s) results data grid.
/// </summary>
internal sealed partial class GridRowExporter : FormatterBase
{
    public GridRowExporter(AddinHost host)
        : base(host)
    {
    }

    /// <summary>
    /// Builds the statements of every grid of the active query window on a worker, then sends
    /// them to the editor or the clipboard.
    /// </summary>
    public override void Run(int target)
    {
        // Unlike GridInserter.Run, this method has no aspect hooks and its message text is inline,
        // so an exception here goes straight to the caller.
        if (!SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Default.Enabled)
        {
            System.Windows.Forms.MessageBox.Show("Must enable Insert Statement feature and restart", "Insert Statements", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            return;
        }
        Target = target;
        DiagnosticsHost.GridFinder.PopulateCollections();
        gridControls = DiagnosticsHost.GridFinder.Collections.Focus.ControlOrAncestorFocused;
        SearchWorker worker = new SearchWorker();
        // The sum over every grid's rows is the long that TryGetAllStatements unboxes. It must be
        // stored before RunWorker. An empty grid list gives 0.
        worker.Payload = gridControls.Sum(grid => grid.GridStorage.NumRows());
        // The two callbacks share no parameters beyond the worker, so Payload, Target and
        // gridControls carry everything from one to the other.
        RunWorker(worker, TryGetAllStatements, TryCopyToBuffer);
    }

    /// <summary>Appends the grid's statements, reporting the share of all rows done.</summary>
    private void AppendGridRows(Microsoft.SqlServer.Management.UI.Grid.GridControl grid, int tableIndex, System.Text.StringBuilder collector, SearchWorker worker, long rowOffset, long totalRows)
    {
        // Progress is the share of all rows finished so far. With grids of 3 and 2 rows (total 5),
        // the first row of the second grid has rowOffset 3 and row 0, giving (3 + 0 + 1) * 100 / 5
        // = 80. The division only runs for an existing row.
        AppendStatements(grid, tableIndex, collector, row => worker.ReportProgress((int)((rowOffset + row + 1) * 100 / totalRows)));
    }

    /// <summary>
    /// Generates 'INSERT' statements from all <see cref="T:Microsoft.SqlServer.Management.UI.Grid.GridControl"/> result grids.
    /// </summary>
    private bool TryGetAllStatements(SearchWorker worker)
    {
        // Returns a flag from one resource value on success and from another on cancellation or a
        // null Payload.
        bool result = false;

        PostSharp.Aspects.MethodExecutionArgs args = new PostSharp.Aspects.MethodExecutionArgs(null, new PostSharp.Aspects.Internals.Arguments<SearchWorker>
        {
            Arg0 = worker
        });
        GridRowExporterAspects.TryGetAllStatementsAspect.OnEntry(args);

        try
        {
            // On entry, worker.Payload must hold the total row count as a boxed long. The unboxing cast fails
            // for any other boxed type. A null value ends the run without output.
            if (worker.Payload == null)
            {
                return EmbeddedResourceReader.GetIntValue(0) != 0;
            }

            long totalRows = (long)worker.Payload;
            System.Text.StringBuilder collector = new System.Text.StringBuilder();
            // Both counters start from the same resource value. rowOffset counts rows of grids
            // already done, and tableIndex is the position in gridControls.
            long rowOffset = EmbeddedResourceReader.GetIntValue(0);
            int tableIndex = EmbeddedResourceReader.GetIntValue(0);

            for (; tableIndex < gridControls.Count; tableIndex += EmbeddedResourceReader.GetIntValue(1))
            {
                // Cancellation is checked only between grids. A grid that has started is finished
                // first. The partial text is then discarded, and worker.Payload keeps the row count.
                if (worker.CancellationPending)
                {
                    return EmbeddedResourceReader.GetIntValue(0) != 0;
                }

                Microsoft.SqlServer.Management.UI.Grid.GridControl gridControl = gridControls[tableIndex];
                // The table number is the list index shifted by the same resource step the loop
                // advances by, so tables are numbered in list order.
                this.AppendGridRows(gridControl, tableIndex + EmbeddedResourceReader.GetIntValue(1), collector, worker, rowOffset, totalRows);
                // Adding this grid's rows after they are appended makes the next grid's progress
                // start where this one ended.
                rowOffset += gridControl.GridStorage.NumRows();
            }

            // The final report comes from a resource value, so it does not depend on the per-row
            // arithmetic, which reports nothing when there are no rows.
            worker.ReportProgress(EmbeddedResourceReader.GetIntValue(66));

            // worker.Payload now changes from the row count to the collected text. TryCopyToBuffer relies on
            // this and calls ToString on it.
            worker.Payload = collector;
            result = EmbeddedResourceReader.GetIntValue(1) != 0;
        }
        catch (System.Exception ex)
        {
            args.Exception = ex;
            GridRowExporterAspects.TryGetAllStatementsAspect.OnException(args);

            switch (args.FlowBehavior)
            {
                case PostSharp.Aspects.FlowBehavior.Default:
                case PostSharp.Aspects.FlowBehavior.RethrowException:
                    throw;
                case PostSharp.Aspects.FlowBehavior.Continue:
                case PostSharp.Aspects.FlowBehavior.Return:
                    args.Exception = null;
                    return result;
                case PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw args.Exception;
            }
        }
        finally
        {
            GridRowExporterAspects.TryGetAllStatementsAspect.OnExit(args);
        }

        return result;
    }

    /// <summary>
    /// Copies the collected output to its target.
    /// </summary>
    private bool TryCopyToBuffer(SearchWorker worker)
    {
        bool result = false;

        PostSharp.Aspects.MethodExecutionArgs args = new PostSharp.Aspects.MethodExecutionArgs(null, new PostSharp.Aspects.Internals.Arguments<SearchWorker>
        {
            Arg0 = worker
        });
        GridRowExporterAspects.TryCopyToBufferAspect.OnEntry(args);

        try
        {
            // A null worker.Payload means nothing was collected, so no target is written.
            if (worker.Payload == null)
            {
                return EmbeddedResourceReader.GetIntValue(0) != 0;
            }

            // The same two targets and EditorState bracketing as in GridInserter are used here,
            // but the text comes from the StringBuilder that TryGetAllStatements left in
            // worker.Payload.
            if (Target == EmbeddedResourceReader.GetIntValue(8))
            {
                try
                {
                    DiagnosticsHost.EditorState.Update(EmbeddedResourceReader.GetIntValue(0) != 0, EmbeddedResourceReader.GetIntValue(0) != 0);
                    base.InsertText(worker.Payload.ToString());
                }
                finally
                {
                    DiagnosticsHost.EditorState.Update(EmbeddedResourceReader.GetIntValue(1) != 0, EmbeddedResourceReader.GetIntValue(0) != 0);
                }
            }
            else if (Target == EmbeddedResourceReader.GetIntValue(7))
            {
                // The confirmation here uses different resource strings from GridInserter's
                // clipboard message.
                System.Windows.Forms.Clipboard.SetText(worker.Payload.ToString(), (System.Windows.Forms.TextDataFormat)EmbeddedResourceReader.GetIntValue(1));
                System.Windows.Forms.MessageBox.Show(ResourceStrings.GetString(36887), ResourceStrings.GetString(36959), (System.Windows.Forms.MessageBoxButtons)EmbeddedResourceReader.GetIntValue(0), (System.Windows.Forms.MessageBoxIcon)EmbeddedResourceReader.GetIntValue(46));
            }

            // Target is reset and the grid list emptied only after a successful output. A later
            // run must set both again.
            Target = EmbeddedResourceReader.GetIntValue(0);
            // The reset also happens when Target matched neither value and nothing was written.
            // Payload itself is left as it is.
            gridControls.Clear();
            result = EmbeddedResourceReader.GetIntValue(1) != 0;
        }
        catch (System.Exception ex)
        {
            args.Exception = ex;
            GridRowExporterAspects.TryCopyToBufferAspect.OnException(args);
            switch (args.FlowBehavior)
            {
                case PostSharp.Aspects.FlowBehavior.Default:
                case PostSharp.Aspects.FlowBehavior.RethrowException:
                    throw;
                case PostSharp.Aspects.FlowBehavior.Continue:
                case PostSharp.Aspects.FlowBehavior.Return:
                    args.Exception = null;
                    return result;
                case PostSharp.Aspects.FlowBehavior.ThrowException:
                    throw args.Exception;
            }
        }
        finally
        {
            GridRowExporterAspects.TryCopyToBufferAspect.OnExit(args);
        }

        return result;
    }

    /// <summary>
    /// Same one-time set-up as in the other classes, here for the hooks in TryGetAllStatements and
    /// TryCopyToBuffer.
    /// </summary>
    static GridRowExporter()
    {
        GridRowExporterAspects.Initialize();
    }
}
