/*
 * Fills configured replacement entries and built-in placeholders into script text, one line at a
 * time. LoadReplacements builds the entry list from the shared settings, and
 * InitializePlaceholders fills the placeholder map. ApplyReplacements reads both, so both must run
 * before it is called. Each line first goes through ReplaceEntriesInLine, where SQL entries run
 * their query on a connection from OpenConnection, and then through the placeholder functions. A
 * Tools menu command opens the dialog for editing the entries.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using EnvDTE80;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using SSMSToolsPackFeatures.ReplacementTexts;

/// <summary>
/// Applies the configured replacement texts and built-in placeholders to script text.
/// </summary>
[ComVisible(false)]
public partial class ReplacementTextsProvider : PackageBase
{
	/// <summary>
	/// An entry's Key is the text searched for. Value is the literal substitute, or, when IsSql is
	/// true, a query whose scalar result is substituted.
	/// </summary>
	class ReplacementEntry
	{
		public string Key;
		public string Value;
		public bool IsSql;
	}

	/// <summary>
	/// Maps each placeholder token to the function giving its value; the function is called again
	/// for every line that contains the token.
	/// </summary>
	private Dictionary<string, Func<string>> placeholders;
	/// <summary>
	/// ReplaceEntriesInLine applies entries in this list's order.
	/// </summary>
	private List<ReplacementEntry> replacements;
	private int nestingLevel;

	static ReplacementTextsProvider()
	{
		// A static constructor runs once, before the type is first used, so this settings context
		// entry is set before any instance reads the settings.
		GlobalReplacementTextsSettings.Instance.Context[ResourceStrings.GetString(58513)] = ResourceStrings.GetString(58503);
	}

	public override ApplicationSettingsBase Settings
	{
		get
		{
			return GlobalReplacementTextsSettings.Instance;
		}
	}

	/// <summary>
	/// Rebuilds the entries from the settings, so saved edits take effect on the next
	/// ApplyReplacements.
	/// </summary>
	public override void RefreshFeatureConfig()
	{
		LoadReplacements();
	}

	internal void AddMenuCommand()
	{
		CommandControl command = Host.Menus.Builder.AddCommand(vsCommandControlType.vsCommandControlTypeButton, "ReplacementTexts", "Replacement Texts...", "Replacement Texts", 0, "");
		command.AddToCommandBar(Host.Menus.ToolsMenu);
		command.AddClickHandler(ShowReplacementsDialog);
	}

	private bool ShowReplacementsDialog()
	{
		using (ReplacementTextsDialog dlg = new ReplacementTextsDialog(this))
		{
			dlg.ShowDialog();
		}
		return true;
	}

	internal void InitializePlaceholders()
	{
		placeholders = new Dictionary<string, Func<string>>();
		placeholders.Add(ResourceStrings.GetString(58725), GetDateStamp);
		placeholders.Add(ResourceStrings.GetString(58739), GetTimeStamp);
		placeholders.Add(ResourceStrings.GetString(58669), GetWindowsUser);
		placeholders.Add(ResourceStrings.GetString(58694), GetConnectionUser);
	}

	public void LoadReplacements()
	{
		replacements = new List<ReplacementEntry>();
		// The key count bounds the loop, and the value and SQL-flag lists are read at the same
		// index, so the i-th items of the three lists form one entry.
		for (int i = 0; i < GlobalReplacementTextsSettings.Instance.ReplacementKeys.Count; i++)
		{
			ReplacementEntry entry = new ReplacementEntry();
			entry.Key = GlobalReplacementTextsSettings.Instance.ReplacementKeys[i];
			entry.Value = GlobalReplacementTextsSettings.Instance.ReplacementValues[i];
			entry.IsSql = Convert.ToBoolean(GlobalReplacementTextsSettings.Instance.ReplacementValueIsSQL[i]);
			replacements.Add(entry);
		}
	}

	internal string ApplyReplacements(string text, UIConnectionInfo connectionInfo, Dictionary<string, string> additionalReplacements)
	{
		// When disabled, the text comes back unchanged and no SQL runs.
		if (!GlobalReplacementTextsSettings.Instance.Enabled)
		{
			return text;
		}

		if (additionalReplacements == null)
		{
			additionalReplacements = new Dictionary<string, string>();
		}

		// Extra entries are never SQL and follow the configured ones. If both define the same key,
		// the configured value wins, because the key is already gone when the extra one is
		// checked.
		List<ReplacementEntry> additionalEntries = additionalReplacements
			.Select(pair => new ReplacementEntry() { Key = pair.Key, Value = pair.Value })
			.ToList();
		List<ReplacementEntry> allEntries = replacements.Concat(additionalEntries).ToList();

		// a trailing line break would otherwise be lost by the line reader
		if (text.EndsWith(ResourceStrings.GetString(58866))
			|| text.EndsWith(ResourceStrings.GetString(58864))
			|| text.EndsWith(Environment.NewLine))
		{
			text += Environment.NewLine;
		}

		using (StringReader reader = new StringReader(text))
		{
			StringBuilder result = new StringBuilder();
			string line = null;
			// Entries run before placeholders, so a placeholder token inside an entry value is
			// filled in as well.
			while ((line = reader.ReadLine()) != null)
			{
				line = ReplaceEntriesInLine(line, allEntries, connectionInfo, 0);
				foreach (string placeholder in placeholders.Keys)
				{
					if (line.Contains(placeholder))
					{
						line = line.Replace(placeholder, placeholders[placeholder]());
					}
				}

				// Peek returns -1 after the last line, which is appended without a break. For
				// "a\r\n", padded to "a\r\n\r\n", the reader yields "a" then "", and the result is
				// "a" plus Environment.NewLine.
				if (reader.Peek() >= 0)
				{
					result.AppendLine(line);
				}
				else
				{
					result.Append(line);
				}
			}
			return result.ToString();
		}
	}

	// A value can hold keys of its own, which are replaced too, down to the tenth level, so that two
	// values that name each other end.
	private string ReplaceEntriesInLine(string line, List<ReplacementEntry> entries, UIConnectionInfo connectionInfo, int level)
	{
		foreach (ReplacementEntry entry in entries)
		{
			// Only entries whose key occurs on the line are used, so a SQL query runs only for
			// keys that are present.
			if (!line.Contains(entry.Key))
			{
				continue;
			}
			string value = entry.IsSql ? RunSql(entry.Value, connectionInfo) : entry.Value;
			// The nested call checks the value against every entry, this one included; at level 10
			// the value is used as it is.
			if (level < 10)
			{
				value = ReplaceEntriesInLine(value, entries, connectionInfo, level + 1);
			}
			line = line.Replace(entry.Key, value);
		}
		return line;
	}

	// The value of a SQL entry is the first column of the first row its query returns on the connection.
	private static string RunSql(string sql, UIConnectionInfo connectionInfo)
	{
		using (SqlConnection connection = OpenConnection(connectionInfo))
		using (SqlCommand command = new SqlCommand(sql, connection))
		{
			// Convert.ToString turns a null or DBNull result into an empty string.
			return Convert.ToString(command.ExecuteScalar());
		}
	}

	/// <summary>
	/// The caller owns the opened connection and must dispose it.
	/// </summary>
	internal static SqlConnection OpenConnection(UIConnectionInfo connectionInfo)
	{
		SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
		builder.DataSource = connectionInfo.ServerName;
		builder.InitialCatalog = UIConnectionInfoUtil.GetDatabaseName(connectionInfo);
		// Authentication type 0 is Windows authentication; the others log in with user and password.
		builder.IntegratedSecurity = connectionInfo.AuthenticationType == 0;
		if (!builder.IntegratedSecurity)
		{
			builder.UserID = connectionInfo.UserName;
			builder.Password = connectionInfo.Password ?? "";
		}
		SqlConnection connection = new SqlConnection(builder.ConnectionString);
		connection.Open();
		return connection;
	}

	internal string ReplaceText(string text, UIConnectionInfo connectionInfo)
	{
		// Same as ApplyReplacements with no extra entries.
		return ApplyReplacements(text, connectionInfo, new Dictionary<string, string>());
	}

	internal string GetDateStamp()
	{
		DateTime now = DateTime.Now;
		// Each call reads the clock on its own, so date and time can come from different moments.
		return now.ToString(ResourceStrings.GetString(58878));
	}

	internal string GetTimeStamp()
	{
		DateTime now = DateTime.Now;
		return now.ToString(ResourceStrings.GetString(58853));
	}

	internal string GetWindowsUser()
	{
		// The name of the Windows account the process runs under.
		return WindowsIdentity.GetCurrent().Name;
	}

	internal string GetConnectionUser()
	{
		// Reads the host's current connection, not the connection passed to ApplyReplacements, and
		// falls back to a resource string when there is none.
		if (Host.Connection.CurrentConnectionInfo != null)
		{
			return Host.Connection.CurrentConnectionInfo.UserName;
		}
		return ResourceStrings.GetString(58902);
	}
}
