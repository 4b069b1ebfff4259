/*
 * Holds one server and database pair for a script run and builds the script text for that target.
 * The constructor wraps the server and database names between the same two resource strings and
 * also keeps the unwrapped database name. BuildScript wraps a caller's script with an optional
 * header, optional database info and a fixed trailer, and every part that names the database uses
 * the wrapped name.
 */
using System;
using SSMSToolsPackFeatures.RunScriptOnMultipleTargets;

internal sealed class ScriptTarget {
    private string serverName;
    private string databaseName;
    private string rawDatabaseName;

    /// <summary>
    /// Server and database are stored wrapped between the same two resource strings, while the
    /// raw database name keeps it unwrapped.
    /// </summary>
    public ScriptTarget(string server, string database) {
        this.SetServerName(ResourceStrings.GetString(59887) + server + ResourceStrings.GetString(59885));
        this.SetDatabaseName(ResourceStrings.GetString(59887) + database + ResourceStrings.GetString(59885));
        this.SetRawDatabaseName(database);
    }

    public string ServerName() {
        return serverName;
    }

    private void SetServerName(string value) {
        serverName = value;
    }

    public string DatabaseName() {
        return databaseName;
    }

    private void SetDatabaseName(string value) {
        databaseName = value;
    }

    public string RawDatabaseName() {
        return rawDatabaseName;
    }

    private void SetRawDatabaseName(string value) {
        rawDatabaseName = value;
    }

    public string BuildScript(string script, bool addDatabaseInfo, bool useOnlyIfEnabled) {
        string header = "";
        // The header is always added when useOnlyIfEnabled is false; when it is true, the
        // AddUseDbName setting decides.
        if (!useOnlyIfEnabled || RunScriptOnMultipleTargetsSettings.Instance().AddUseDbName) {
            header = ResourceStrings.GetString(59883) + this.DatabaseName() + Environment.NewLine
                + ResourceStrings.GetString(59924) + Environment.NewLine;
        }

        string databaseInfo;
        if (addDatabaseInfo) {
            databaseInfo = ResourceStrings.GetString(59923) + Environment.NewLine
                + ResourceStrings.GetString(59984) + this.DatabaseName() + ResourceStrings.GetString(60025) + Environment.NewLine;
        }
        else {
            databaseInfo = "";
        }

        // When neither optional part applies, the result is the script, then two resource-string
        // lines, then a blank line.
        return header
            + databaseInfo
            + script
            + Environment.NewLine
            + ResourceStrings.GetString(59924)
            + Environment.NewLine
            + ResourceStrings.GetString(60051)
            + Environment.NewLine
            + Environment.NewLine;
    }

    public override string ToString() {
        // Returns the wrapped name, not the raw one.
        return this.DatabaseName();
    }
}
