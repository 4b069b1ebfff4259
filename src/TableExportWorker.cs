/*
 * Exports one server group in the background. ExportGroup reads GroupSettings from the worker's
 * State and fills in servers if the group has none. For each server it loads and may prune a
 * cached DataSet, then appends script text for every non-empty query result to one shared
 * StringBuilder. Progress, status and cancellation all go through the SearchWorker, and a pending
 * cancel makes ExportGroup return false while State still holds the settings. On success State is
 * replaced by a ConnectionInfoBuilder carrying the group's connection info and the finished text,
 * so callers should read State only after a true return.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// Runs the queries of a server group in the background and builds a script from their results.
/// </summary>
[ComVisible(false)]
public partial class TableExportWorker : PackageBase
{
    /// <summary>
    /// Returns true only when every server was processed without cancellation; only then is
    /// worker.State overwritten. Each server gets an equal slice of the progress range, and
    /// ExportServerData fills that slice row by row.
    /// </summary>
    private bool ExportGroup(SearchWorker worker)
    {
        // The as-cast gives null when State is not a GroupSettings, and the next member access
        // would then throw, so the caller must put GroupSettings in State before starting.
        GroupSettings settings = worker.State as GroupSettings;
        StringBuilder builder = new StringBuilder(EmbeddedResourceReader.GetIntValue(236));
        // The two header lines are written only in expanded mode and are discarded by Clear in the
        // no-output branch.
        if (settings.IsExpanded)
        {
            builder.AppendLine(ResourceStrings.GetString(3131)).AppendLine(ResourceStrings.GetString(3221));
        }

        // A group with no servers is filled from GetServerNames, and each new server is linked
        // back to the group. This changes the shared group object, so later runs reuse these
        // entries instead of fetching names again.
        if (settings.Group.Servers.Count == 0)
        {
            foreach (string serverName in this.GetServerNames(settings.Group.ConnectionInfo))
            {
                RegisteredServer newServer = new RegisteredServer { Name = serverName, Group = settings.Group };
                settings.Group.Servers.Add(newServer);
            }
        }

        // index is 1-based so the status message reads as position n of m, while the progress
        // formula below uses index - 1 so the first server starts at zero.
        int index = 1;
        bool hasOutput = false;
        foreach (RegisteredServer server in settings.Group.Servers)
        {
            int serverCount = server.Group.Servers.Count;
            // Multiplying before dividing keeps integer precision. For example, with a full scale
            // of 300 and 3 servers, the second server starts at 300 * 1 / 3 = 100.
            int progress = EmbeddedResourceReader.GetIntValue(66) * (index - 1) / serverCount;
            worker.Message = string.Concat(new string[]
            {
                ResourceStrings.GetString(3323),
                index.ToString(),
                ResourceStrings.GetString(3306),
                settings.Group.Servers.Count.ToString(),
                ResourceStrings.GetString(3304),
                settings.Group.Name,
                ResourceStrings.GetString(3349),
                server.Name,
                ResourceStrings.GetString(3345)
            });
            worker.Status = ResourceStrings.GetString(3267);
            worker.ReportProgress(progress);
            // Cancellation is checked before loading, because loading a server may be the slowest
            // step.
            if (worker.CancellationPending)
            {
                return false;
            }

            // Loading and filtering must run before export, because ExportServerData reads the
            // rows that remain in server.Data.
            this.LoadServerData(server, worker);
            // hasOutput only ever moves from false to true, so one server with output is enough to
            // take the output branch below.
            if (this.ExportServerData(server, builder, worker, progress))
            {
                hasOutput = true;
            }

            if (worker.CancellationPending)
            {
                return false;
            }

            index++;
        }

        // The result is built before the last cancellation check, and a cancel here drops it and
        // leaves State unchanged.
        ConnectionInfoBuilder result = new ConnectionInfoBuilder { ConnectionInfo = settings.Group.ConnectionInfo };
        if (worker.CancellationPending)
        {
            return false;
        }

        if (hasOutput)
        {
            // Trims as many characters from the end as the trailer text plus Environment.NewLine
            // take up.
            int trailerLength = string.Concat(ResourceStrings.GetString(3359), Environment.NewLine).Length;
            builder.Remove(builder.Length - trailerLength, trailerLength);
            result.Builder = builder;
        }
        else
        {
            // Clear also removes the expanded-mode header lines, so the empty result is all the
            // text there is.
            builder.Clear();
            string label = ResourceStrings.GetString(3330);
            // The label depends on the server count: with zero servers it is a fixed string, with
            // exactly one it is that server's name, and with two or more the default set above
            // stays.
            if (settings.Group.Servers.Count == 0)
            {
                label = ResourceStrings.GetString(3384);
            }
            else if (settings.Group.Servers.Count == 1)
            {
                label = settings.Group.Servers[0].Name;
            }

            this.AppendEmptyResult(settings.Name, label, builder);
            result.Builder = builder;
        }

        // Both branches end with a blank line.
        result.Builder.AppendLine();
        worker.State = result;
        // Progress ends at the full-scale value whether or not any output was found.
        worker.ReportProgress(EmbeddedResourceReader.GetIntValue(66));
        return true;
    }

    /// <summary>
    /// Prunes a server's cached DataSet when the group has several servers. A parent row carrying
    /// the marker value is dropped along with its children unless the group is hidden. Otherwise,
    /// unless the filter equals the configured no-filter value, children whose type number is not
    /// among ObjectTypeFilter's flags are removed, and a parent left with none is removed as well.
    /// </summary>
    private void FilterByObjectType(RegisteredServer server)
    {
        DataTable parentTable = server.Data.Tables[ResourceStrings.GetString(3413)];
        DataTable childTable = server.Data.Tables[ResourceStrings.GetString(3420)];
        // Walking from the last row down lets RemoveAt(i) run without shifting any row that has
        // not been visited yet.
        for (int i = parentTable.Rows.Count - 1; i >= 0; i--)
        {
            DataRow row = parentTable.Rows[i];
            if (row[ResourceStrings.GetString(3396)].ToString() == ResourceStrings.GetString(3400))
            {
                // When IsHidden is set, marked rows are not dropped here; they fall through to the
                // type filter below like any other row.
                if (!server.Group.Settings.IsHidden)
                {
                    DataRow[] hiddenRows = row.GetChildRows(ResourceStrings.GetString(3445));
                    for (int j = 0; j < hiddenRows.Length; j++)
                    {
                        // Children are removed before their parent row.
                        childTable.Rows.Remove(hiddenRows[j]);
                    }

                    parentTable.Rows.RemoveAt(i);
                    continue;
                }
            }

            // The filter is compared as an integer; when it equals the configured value, every
            // child row is kept.
            if (Convert.ToInt32(server.Group.Settings.ObjectTypeFilter) != EmbeddedResourceReader.GetIntValue(190))
            {
                DataRow[] childRows = row.GetChildRows(ResourceStrings.GetString(3445));
                int removed = 0;
                for (int j = 0; j < childRows.Length; j++)
                {
                    DataRow childRow = childRows[j];
                    int objectType = Convert.ToInt32(childRow[ResourceStrings.GetString(3429)]);
                    // The child's stored type number is turned into a value of the same enum as
                    // ObjectTypeFilter, so HasFlag can test it against the selected bits.
                    Enum objectTypeFlag = (Enum)Enum.ToObject(server.Group.Settings.ObjectTypeFilter.GetType(), objectType);
                    if (!server.Group.Settings.ObjectTypeFilter.HasFlag(objectTypeFlag))
                    {
                        childTable.Rows.Remove(childRow);
                        removed++;
                    }
                }

                // This test is also true for a parent with no children (0 == 0), so childless
                // parents are removed whenever type filtering runs.
                if (removed == childRows.Length)
                {
                    parentTable.Rows.RemoveAt(i);
                }
            }
        }

        // Commits the DataSet after pruning, so later reads see no pending row changes.
        server.Data.AcceptChanges();
    }

    /// <summary>
    /// Prunes a single-server group's DataSet by the boolean column. A parent whose flag is false
    /// is removed along with all its children. A parent whose flag is true keeps only children
    /// whose own flag is true, and it is removed if none remain, including when it had no children
    /// to begin with.
    /// </summary>
    private void FilterByFlag(RegisteredServer server)
    {
        DataTable parentTable = server.Data.Tables[ResourceStrings.GetString(3477)];
        DataTable childTable = server.Data.Tables[ResourceStrings.GetString(3484)];
        for (int i = parentTable.Rows.Count - 1; i >= 0; i--)
        {
            DataRow row = parentTable.Rows[i];
            // The child rows are collected before any removal, so the removed count can be
            // compared with the original count.
            DataRow[] childRows = row.GetChildRows(ResourceStrings.GetString(3460));
            if (Convert.ToBoolean(row[ResourceStrings.GetString(3508)]))
            {
                int removed = 0;
                foreach (DataRow childRow in childRows)
                {
                    if (!Convert.ToBoolean(childRow[ResourceStrings.GetString(3508)]))
                    {
                        childTable.Rows.Remove(childRow);
                        removed++;
                    }
                }

                if (removed == childRows.Length)
                {
                    parentTable.Rows.RemoveAt(i);
                }
            }
            else
            {
                foreach (DataRow childRow in childRows)
                {
                    childTable.Rows.Remove(childRow);
                }

                parentTable.Rows.RemoveAt(i);
            }
        }

        server.Data.AcceptChanges();
    }

    /// <summary>
    /// Data is loaded only once per server and cached in server.Data. Filtering, however, runs on
    /// every call, including calls on cached data. Groups that are not the default group skip
    /// filtering entirely.
    /// </summary>
    private void LoadServerData(RegisteredServer server, SearchWorker worker)
    {
        if (worker.CancellationPending)
        {
            return;
        }

        if (server.Data == null)
        {
            server.Data = this.LoadData(worker, server.Group.ConnectionInfo, server.Name, server.ServerName, server.Description, server.Group.Settings.IsHidden);
        }

        if (!server.Group.Settings.IsDefault)
        {
            return;
        }

        // The filter depends on the server count: groups with more than one server are filtered by
        // object type, and a single-server group is filtered by the boolean column.
        if (server.Group.Servers.Count > 1)
        {
            this.FilterByObjectType(server);
            return;
        }

        this.FilterByFlag(server);
    }

    /// <summary>
    /// Runs one query per row of the query table and appends non-empty results. It returns false on
    /// cancellation or when no result had rows. The progress it reports is an offset within this
    /// server's slice, added to baseProgress.
    /// </summary>
    private bool ExportServerData(RegisteredServer server, StringBuilder builder, SearchWorker worker, int baseProgress)
    {
        if (worker.CancellationPending)
        {
            return false;
        }

        // With zero rows the loop does not run and nothing is divided by rowCount; the method
        // returns false.
        int rowCount = server.Data.Tables[ResourceStrings.GetString(3504)].Rows.Count;
        bool hasOutput = false;
        int index = 0;
        foreach (DataRow row in server.Data.Tables[ResourceStrings.GetString(3504)].Rows)
        {
            if (worker.CancellationPending)
            {
                return false;
            }

            index++;
            // Evaluates left to right with integer division, so the full scale is divided by the
            // server count first. For example, with a full scale of 100, 3 servers and 10 rows,
            // the fifth row gives 100 / 3 = 33, then 33 * 5 = 165, then 165 / 10 = 16.
            int progress = EmbeddedResourceReader.GetIntValue(66) / server.Group.Servers.Count * index / rowCount;
            worker.ReportProgress(baseProgress + progress);
            DataTable result = this.RunQuery(server, row, worker, index, rowCount);
            if (result != null && result.Rows.Count > 0)
            {
                // AppendRows returns true after appending, so any result with at least one row
                // marks this server as having output.
                hasOutput = this.AppendRows(server, result, builder);
            }

            if (worker.CancellationPending)
            {
                return false;
            }
        }

        return hasOutput;
    }

    /// <summary>
    /// Builds a script in two stages. First a template is concatenated from fixed pieces, the
    /// schema and object names (with a character replacement applied in their first use), one of
    /// two fragments picked by option, and the query. Then, for each column, an expression is
    /// chosen by the column's numeric type, and three placeholders in the template are replaced by
    /// the collected column list, select list and expression list.
    /// </summary>
    private string BuildScript(string source, string query, string schemaName, string objectName, bool option, IList<DataRow> columns)
    {
        string script = string.Concat(new string[]
        {
            ResourceStrings.GetString(3645),
            schemaName.Replace(ResourceStrings.GetString(3619), ResourceStrings.GetString(3617)),
            ResourceStrings.GetString(3628),
            objectName.Replace(ResourceStrings.GetString(3619), ResourceStrings.GetString(3617)),
            ResourceStrings.GetString(3673),
            option ? ResourceStrings.GetString(3697) : ResourceStrings.GetString(3700),
            ResourceStrings.GetString(3707),
            query,
            ResourceStrings.GetString(3759),
            schemaName,
            ResourceStrings.GetString(3759),
            objectName,
            ResourceStrings.GetString(3755)
        });

        StringBuilder selectList = new StringBuilder(EmbeddedResourceReader.GetIntValue(236));
        StringBuilder expressionList = new StringBuilder(EmbeddedResourceReader.GetIntValue(236));
        string columnList = "";
        foreach (DataRow column in columns)
        {
            // The type codes match the values that GetObjectType returns. Branches are tested in
            // order, so if a configured value were equal to 4, 8 or 2, the earlier branch would
            // win.
            int columnType = Convert.ToInt32(column[ResourceStrings.GetString(3785)]);
            string columnName = column[ResourceStrings.GetString(3833)].ToString();
            columnList = string.Concat(columnList, ResourceStrings.GetString(3821), columnName, ResourceStrings.GetString(3816));
            // A column whose type matches no branch keeps an empty expression but still goes into
            // all three lists.
            string expression = "";
            if (columnType == 4)
            {
                expression = string.Concat(new string[] { ResourceStrings.GetString(3862), columnName, ResourceStrings.GetString(3840), source, ResourceStrings.GetString(3891) });
            }
            else if (columnType == 8)
            {
                expression = string.Concat(new string[] { ResourceStrings.GetString(3862), columnName, ResourceStrings.GetString(3877), source, ResourceStrings.GetString(3891) });
            }
            else if (columnType == EmbeddedResourceReader.GetIntValue(43))
            {
                expression = string.Concat(new string[] { ResourceStrings.GetString(3880), columnName, ResourceStrings.GetString(3877), source, ResourceStrings.GetString(3891) });
            }
            else if (columnType == 2)
            {
                expression = string.Concat(new string[] { ResourceStrings.GetString(3904), columnName, ResourceStrings.GetString(3877), source, ResourceStrings.GetString(3891) });
            }
            else if (columnType == EmbeddedResourceReader.GetIntValue(30) || columnType == 1)
            {
                expression = string.Concat(new string[] { ResourceStrings.GetString(3963), columnName, ResourceStrings.GetString(3961), source, ResourceStrings.GetString(3891) });
            }

            selectList.Append(ResourceStrings.GetString(3951)).Append(expression).Append(ResourceStrings.GetString(3998)).Append(columnName).Append(ResourceStrings.GetString(4022));
            expressionList.Append(expression).Append(ResourceStrings.GetString(4021));
        }

        // columns must hold at least one row; with none, both builders are empty, the start index
        // given to Remove is negative, and Remove throws.
        int separatorLength = ResourceStrings.GetString(4021).Length;
        expressionList.Remove(expressionList.Length - separatorLength, separatorLength);
        // Only one character is trimmed from the select list, namely the last character of the
        // final column's suffix.
        selectList.Remove(selectList.Length - 1, 1);
        script = script.Replace(ResourceStrings.GetString(4028), columnList).Replace(ResourceStrings.GetString(4002), selectList.ToString()).Replace(ResourceStrings.GetString(4013), expressionList.ToString());
        // The final placeholder gets one of two fragments, depending on whether source contains
        // the marker string.
        if (source.Contains(ResourceStrings.GetString(4017)))
        {
            script = script.Replace(ResourceStrings.GetString(4053), ResourceStrings.GetString(4038));
        }
        else
        {
            script = script.Replace(ResourceStrings.GetString(4053), ResourceStrings.GetString(4042));
        }

        return script;
    }

    /// <summary>
    /// Turns the first source row from wide to long form. Every column after the first four that is
    /// non-null and nonzero becomes one output row, holding the three key values and the date from
    /// that row plus the column's name and value. For example, value columns with 0, DBNull and 12
    /// produce a single row with 12. Only row 0 is read, so an empty source throws.
    /// </summary>
    private DataTable PivotCounts(DataTable source)
    {
        DataTable table = new DataTable();
        table.Columns.Add(ResourceStrings.GetString(4067), typeof(string));
        table.Columns.Add(ResourceStrings.GetString(14), typeof(string));
        table.Columns.Add(ResourceStrings.GetString(20), typeof(string));
        table.Columns.Add(ResourceStrings.GetString(27), typeof(string));
        table.Columns.Add(ResourceStrings.GetString(4040), typeof(long));
        table.Columns.Add(ResourceStrings.GetString(4092), typeof(DateTime));

        // Skip(4) treats the first four source columns as descriptive and every later column as a
        // count.
        List<DataColumn> valueColumns = source.Columns.OfType<DataColumn>().Skip(4).ToList();
        DataRow firstRow = source.Rows[0];
        foreach (DataColumn column in valueColumns)
        {
            // DBNull is tested first because Convert.ToInt64 throws on DBNull.
            if (firstRow[column] != DBNull.Value)
            {
                if (Convert.ToInt64(firstRow[column]) != 0L)
                {
                    table.Rows.Add(new object[]
                    {
                        firstRow[ResourceStrings.GetString(4067)],
                        firstRow[ResourceStrings.GetString(14)],
                        firstRow[ResourceStrings.GetString(20)],
                        column.ColumnName,
                        firstRow[column],
                        firstRow[ResourceStrings.GetString(4092)]
                    });
                }
            }
        }

        return table;
    }

    /// <summary>
    /// Writes one record line per result row, built from the group name, the server name, row
    /// fields and a formatted timestamp, then adds script lines. A negative count gets a fixed
    /// fragment. Otherwise one statement is written, with a different ending depending on whether
    /// the group name contains a marker, and expanded mode adds a second statement that includes
    /// the group description. The method always returns true.
    /// </summary>
    private bool AppendRows(RegisteredServer server, DataTable rows, StringBuilder builder)
    {
        string name = server.Group.Settings.Name;
        string description = server.Group.Settings.Description;
        // The group settings are read once, before the loop, and reused for every row.
        bool expanded = server.Group.Settings.IsExpanded;
        foreach (DataRow row in rows.Rows)
        {
            // The timestamp is read with a direct cast, so the column must hold a DateTime; a
            // DBNull there throws InvalidCastException.
            builder.Append(ResourceStrings.GetString(36)).Append(name).Append(ResourceStrings.GetString(42)).Append(server.Name)
                .Append(ResourceStrings.GetString(70)).Append(row[ResourceStrings.GetString(112)].ToString())
                .Append(ResourceStrings.GetString(101)).Append(row[ResourceStrings.GetString(159)].ToString())
                .Append(ResourceStrings.GetString(130)).Append(row[ResourceStrings.GetString(190)].ToString())
                .Append(ResourceStrings.GetString(165)).Append(row[ResourceStrings.GetString(209)].ToString())
                .Append(ResourceStrings.GetString(196)).Append(row[ResourceStrings.GetString(53)].ToString())
                .Append(ResourceStrings.GetString(242))
                .Append(((DateTime)row[ResourceStrings.GetString(276)]).ToString(ResourceStrings.GetString(283)))
                .Append(ResourceStrings.GetString(307));

            // A negative count skips both statement forms. The extra line is added only in
            // expanded mode.
            if (Convert.ToInt64(row[ResourceStrings.GetString(53)]) < 0)
            {
                builder.Append(ResourceStrings.GetString(617));
                if (expanded)
                {
                    builder.AppendLine(ResourceStrings.GetString(651));
                }

                builder.Append(ResourceStrings.GetString(721));
                continue;
            }

            // Both branches write the same leading fields and differ only in their line ending and
            // in the suffix of the expanded statement.
            if (name.Contains(ResourceStrings.GetString(57)))
            {
                builder.Append(ResourceStrings.GetString(302)).Append(server.Name)
                    .Append(ResourceStrings.GetString(350)).Append(row[ResourceStrings.GetString(112)].ToString())
                    .Append(ResourceStrings.GetString(350)).Append(row[ResourceStrings.GetString(159)].ToString())
                    .Append(ResourceStrings.GetString(346)).Append(row[ResourceStrings.GetString(209)].ToString())
                    .Append(ResourceStrings.GetString(320)).Append(name.Replace(ResourceStrings.GetString(375), ResourceStrings.GetString(373)))
                    .AppendLine(string.Concat(ResourceStrings.GetString(368), expanded ? ResourceStrings.GetString(438) : ResourceStrings.GetString(387)));
                // Without expanded mode each row stops after its first statement.
                if (!expanded)
                {
                    continue;
                }

                // The column value is read once and used three times in the expanded statement.
                string columnName = row[ResourceStrings.GetString(209)].ToString();
                builder.Append(ResourceStrings.GetString(437)).Append(server.Name)
                    .Append(ResourceStrings.GetString(350)).Append(row[ResourceStrings.GetString(112)].ToString())
                    .Append(ResourceStrings.GetString(350)).Append(row[ResourceStrings.GetString(159)].ToString())
                    .Append(ResourceStrings.GetString(443)).Append(columnName).Append(ResourceStrings.GetString(419))
                    .Append(ResourceStrings.GetString(428)).Append(columnName).Append(ResourceStrings.GetString(466))
                    .Append(description).Append(ResourceStrings.GetString(476))
                    .Append(ResourceStrings.GetString(457)).Append(columnName)
                    .Append(ResourceStrings.GetString(320)).Append(name.Replace(ResourceStrings.GetString(375), ResourceStrings.GetString(373)))
                    .AppendLine(ResourceStrings.GetString(510));
                continue;
            }

            builder.Append(ResourceStrings.GetString(302)).Append(server.Name)
                .Append(ResourceStrings.GetString(350)).Append(row[ResourceStrings.GetString(112)].ToString())
                .Append(ResourceStrings.GetString(350)).Append(row[ResourceStrings.GetString(159)].ToString())
                .Append(ResourceStrings.GetString(346)).Append(row[ResourceStrings.GetString(209)].ToString())
                .Append(ResourceStrings.GetString(320)).Append(name.Replace(ResourceStrings.GetString(375), ResourceStrings.GetString(373)))
                .AppendLine(string.Concat(ResourceStrings.GetString(572), expanded ? ResourceStrings.GetString(438) : ResourceStrings.GetString(387)));
            if (!expanded)
            {
                continue;
            }

            string otherColumnName = row[ResourceStrings.GetString(209)].ToString();
            builder.Append(ResourceStrings.GetString(437)).Append(server.Name)
                .Append(ResourceStrings.GetString(350)).Append(row[ResourceStrings.GetString(112)].ToString())
                .Append(ResourceStrings.GetString(350)).Append(row[ResourceStrings.GetString(159)].ToString())
                .Append(ResourceStrings.GetString(443)).Append(otherColumnName).Append(ResourceStrings.GetString(419))
                .Append(ResourceStrings.GetString(428)).Append(otherColumnName).Append(ResourceStrings.GetString(466))
                .Append(description).Append(ResourceStrings.GetString(476))
                .Append(ResourceStrings.GetString(457)).Append(otherColumnName)
                .Append(ResourceStrings.GetString(320)).Append(name.Replace(ResourceStrings.GetString(375), ResourceStrings.GetString(373)))
                .AppendLine(ResourceStrings.GetString(605));
        }

        return true;
    }

    /// <summary>
    /// Writes a single record for a group that produced nothing, with the given name and label,
    /// four fixed fields, a count of -1 and the current local time.
    /// </summary>
    private void AppendEmptyResult(string name, string label, StringBuilder builder)
    {
        builder.Append(ResourceStrings.GetString(709)).Append(name).Append(ResourceStrings.GetString(715)).Append(label)
            .Append(ResourceStrings.GetString(743))
            .Append(ResourceStrings.GetString(785)).Append(ResourceStrings.GetString(797))
            .Append(ResourceStrings.GetString(785)).Append(ResourceStrings.GetString(823))
            .Append(ResourceStrings.GetString(785)).Append(ResourceStrings.GetString(803))
            .Append(ResourceStrings.GetString(785)).Append(ResourceStrings.GetString(863))
            .Append(-1).Append(ResourceStrings.GetString(845))
            .Append(DateTime.Now.ToString(ResourceStrings.GetString(872))).AppendLine(ResourceStrings.GetString(896));
    }

    /// <summary>
    /// Maps a type name to a numeric code by case-insensitive substring tests in a fixed order, so
    /// a text matching several groups gets the earliest group's code. Both the first group and no
    /// match at all return 1. The codes 1, 2, 4 and 8 are the ones BuildScript branches on, and a
    /// null text throws.
    /// </summary>
    private int GetObjectType(string text)
    {
        if (text.IndexOf(ResourceStrings.GetString(64215), StringComparison.OrdinalIgnoreCase) >= 0
            || text.IndexOf(ResourceStrings.GetString(64208), StringComparison.OrdinalIgnoreCase) >= 0
            || text.IndexOf(ResourceStrings.GetString(64221), StringComparison.OrdinalIgnoreCase) >= 0)
        {
            return 1;
        }

        if (text.IndexOf(ResourceStrings.GetString(64217), StringComparison.OrdinalIgnoreCase) >= 0
            || text.IndexOf(ResourceStrings.GetString(64197), StringComparison.OrdinalIgnoreCase) >= 0
            || text.IndexOf(ResourceStrings.GetString(64207), StringComparison.OrdinalIgnoreCase) >= 0
            || text.IndexOf(ResourceStrings.GetString(64200), StringComparison.OrdinalIgnoreCase) >= 0
            || text.IndexOf(ResourceStrings.GetString(64242), StringComparison.OrdinalIgnoreCase) >= 0
            || text.IndexOf(ResourceStrings.GetString(64250), StringComparison.OrdinalIgnoreCase) >= 0)
        {
            return 2;
        }

        if (text.IndexOf(ResourceStrings.GetString(64226), StringComparison.OrdinalIgnoreCase) >= 0
            || text.IndexOf(ResourceStrings.GetString(64239), StringComparison.OrdinalIgnoreCase) >= 0)
        {
            return 4;
        }

        if (text.IndexOf(ResourceStrings.GetString(64232), StringComparison.OrdinalIgnoreCase) >= 0)
        {
            return 8;
        }

        if (text.IndexOf(ResourceStrings.GetString(64281), StringComparison.OrdinalIgnoreCase) >= 0)
        {
            return EmbeddedResourceReader.GetIntValue(30);
        }

        if (text.IndexOf(ResourceStrings.GetString(64261), StringComparison.OrdinalIgnoreCase) >= 0)
        {
            return EmbeddedResourceReader.GetIntValue(43);
        }

        return 1;
    }

    private string ToSearchPattern(string value, SearchMode mode)
    {
        // Both replacements run before any wildcard is added, so characters already in the value
        // are rewritten while the wildcards added below are not.
        value = value.Replace(ResourceStrings.GetString(64257), ResourceStrings.GetString(64271)).Replace(ResourceStrings.GetString(64266), ResourceStrings.GetString(64264));
        // Contains wraps the value in wildcards on both sides, StartsWith adds one after it, and
        // EndsWith adds one before it. Any other mode leaves the value unwildcarded.
        if (mode == SearchMode.Contains)
        {
            value = string.Concat(ResourceStrings.GetString(64266), value, ResourceStrings.GetString(64266));
        }
        else if (mode == SearchMode.StartsWith)
        {
            value += ResourceStrings.GetString(64266);
        }
        else if (mode == SearchMode.EndsWith)
        {
            value = string.Concat(ResourceStrings.GetString(64266), value);
        }

        return value;
    }

    /// <summary>
    /// Creates an empty table with seven columns: five strings, one long count and one DateTime.
    /// </summary>
    private DataTable CreateResultTable()
    {
        return new DataTable
        {
            Columns =
            {
                { ResourceStrings.GetString(64311), typeof(string) },
                { ResourceStrings.GetString(64314), typeof(string) },
                { ResourceStrings.GetString(64303), typeof(string) },
                { ResourceStrings.GetString(64338), typeof(string) },
                { ResourceStrings.GetString(64345), typeof(string) },
                { ResourceStrings.GetString(64332), typeof(long) },
                { ResourceStrings.GetString(64368), typeof(DateTime) }
            }
        };
    }

    /// <summary>
    /// Walks the InnerException chain from the outermost exception inward, appending each message
    /// with a character replacement and a separator. The separator also follows the last message,
    /// and a null exception gives an empty string.
    /// </summary>
    private string GetExceptionMessages(Exception exception)
    {
        string message = "";
        for (; exception != null; exception = exception.InnerException)
        {
            message = string.Concat(message, exception.Message.Replace(ResourceStrings.GetString(64359), ResourceStrings.GetString(64357)), ResourceStrings.GetString(64352));
        }

        return message;
    }
}
