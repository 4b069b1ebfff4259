using System.Data;
using System.Data.SqlClient;
using SSMSToolsPackFeatures.SqlHistory;

internal sealed partial class PendingEntryWriter
{
  /// <summary>Creates the history table when the database has none, then adds one entry to it.</summary>
  private const string InsertSql =
    "IF OBJECT_ID(N'dbo.QueryHistory', N'U') IS NULL\n" +
    "  CREATE TABLE dbo.QueryHistory (Id int IDENTITY PRIMARY KEY, StartTime datetime2 NOT NULL, ServerName nvarchar(256) NOT NULL,\n" +
    "    DatabaseName nvarchar(256) NOT NULL, LoginName nvarchar(256) NOT NULL, WindowCaption nvarchar(512) NULL,\n" +
    "    SessionID nvarchar(32) NOT NULL, QueryText nvarchar(max) NOT NULL);\n" +
    "INSERT INTO dbo.QueryHistory (StartTime, ServerName, DatabaseName, LoginName, WindowCaption, SessionID, QueryText)\n" +
    "VALUES (@StartTime, @ServerName, @DatabaseName, @LoginName, @WindowCaption, @SessionID, @QueryText);";

  /// <summary>
  /// Writes the queued entries to the database of the settings' connection string, oldest first.
  /// An entry leaves the queue only once written, so after a failure the rest wait for the next tick.
  /// </summary>
  private void ProcessQueue()
  {
    lock (this.syncRoot)
    {
      if (this.pendingEntries.Count == 0)
        return;
      using (SqlConnection connection = new SqlConnection(ActionLoggerSettings.GetInstance().DbConnectionString))
      {
        connection.Open();
        while (this.pendingEntries.Count > 0)
        {
          HistoryEntry entry = this.pendingEntries.Peek();
          using (SqlCommand command = new SqlCommand(InsertSql, connection))
          {
            command.Parameters.Add("@StartTime", SqlDbType.DateTime2).Value = entry.StartDateTime;
            command.Parameters.Add("@ServerName", SqlDbType.NVarChar, 256).Value = entry.ServerInstance;
            command.Parameters.Add("@DatabaseName", SqlDbType.NVarChar, 256).Value = entry.DatabaseName;
            command.Parameters.Add("@LoginName", SqlDbType.NVarChar, 256).Value = entry.LoginName;
            command.Parameters.Add("@WindowCaption", SqlDbType.NVarChar, 512).Value = entry.WindowCaption;
            command.Parameters.Add("@SessionID", SqlDbType.NVarChar, 32).Value = entry.SessionSpid;
            command.Parameters.Add("@QueryText", SqlDbType.NVarChar, -1).Value = entry.CommandText;
            command.ExecuteNonQuery();
          }
          this.pendingEntries.Dequeue();
        }
      }
    }
  }
}
