using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

/// <summary>
/// The column names of the tables, views, functions and table types of a database, read from the
/// server once and kept per server and database until ResetItemsByDatabase drops them.
/// </summary>
internal static class DatabaseColumnCache
{
    private const string ColumnsQuery = @"DECLARE @object nvarchar(600) = ISNULL(QUOTENAME(NULLIF(@schema, '')) + '.', '') + QUOTENAME(@name);
SELECT name FROM sys.columns
WHERE object_id = ISNULL(OBJECT_ID(@object), (SELECT type_table_object_id FROM sys.table_types WHERE user_type_id = TYPE_ID(@object)))
ORDER BY column_id";

    private static readonly Dictionary<string, Dictionary<string, List<string>>> items = new Dictionary<string, Dictionary<string, List<string>>>(StringComparer.OrdinalIgnoreCase);

    /// <summary>The cached columns of the database's objects, by schema-qualified name ("dbo.T", or "T" with no schema).</summary>
    internal static Dictionary<string, List<string>> ItemsByDatabase(string server, string database)
    {
        string key = server + "\n" + database;
        if (!items.ContainsKey(key))
            items[key] = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        return items[key];
    }

    public static void ResetItemsByDatabase(string server, string database)
    {
        items.Remove(server + "\n" + database);
    }

    /// <summary>
    /// The columns of the object in their order, from the cache or else from the database on the
    /// connection's server; none when the object is not found or the server cannot be reached.
    /// </summary>
    internal static List<string> GetColumns(UIConnectionInfo connection, string database, string schema, string name)
    {
        string objectName = (schema == "" ? "" : schema + ".") + name;
        Dictionary<string, List<string>> cached = ItemsByDatabase(connection.ServerName, database);
        List<string> columns;
        if (cached.TryGetValue(objectName, out columns))
            return columns;

        columns = new List<string>();
        try
        {
            using (SqlConnection sql = ReplacementTextsProvider.OpenConnection(connection))
            using (SqlCommand command = new SqlCommand(ColumnsQuery, sql))
            {
                if (database != "")
                    sql.ChangeDatabase(database);
                command.Parameters.AddWithValue("@schema", schema);
                command.Parameters.AddWithValue("@name", name);
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        columns.Add(reader.GetString(0));
                }
            }
        }
        catch (SqlException)
        {
            // A server that cannot be reached gives no columns, as an object not found does.
        }

        // An object not found is asked for again next time: it may have been created since.
        if (columns.Count > 0)
            cached[objectName] = columns;
        return columns;
    }
}
