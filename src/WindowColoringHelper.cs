/*
 * Static helpers for editor-window coloring and related settings checks. GetWindowColor matches a
 * connection's server and database against the coloring rules in WindowColoringSettings and
 * returns the chosen rule's color. It returns Color.Empty when there is no connection, coloring is
 * off or no rule matches. FindControlColor reads a color back from a visible TabHeaderControl
 * among a parent's children. ShouldFormatText decides its answer from the TextFormat and EdPlus
 * settings, which are fetched again on each call, so no state is kept here.
 */
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.VisualStudio.Platform.WindowManagement;
using SSMSToolsPackFeatures.EdPlus;
using SSMSToolsPackFeatures.TextFormat;
using SSMSToolsPackFeatures.WindowColoring;
using System;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using UIConnectionInfoUtil = Microsoft.SqlServer.Management.UI.ConnectionDlg.UIConnectionInfoUtil;

internal sealed class WindowColoringHelper
{
	public static string GetText()
	{
		return ResourceStrings.GetString(31773);
	}

	public static bool IsServerTreeNode(TreeNode node)
	{
		return node is ExplorerNode;
	}

	/// <summary>
	/// Children are scanned from last to first, so the visible TabHeaderControl latest in the
	/// Controls collection wins. A null parent gives Color.Empty, and no visible header gives
	/// White.
	/// </summary>
	public static Color FindControlColor(System.Windows.Forms.Control parent)
	{
		if (parent == null)
		{
			return Color.Empty;
		}
		for (int i = parent.Controls.Count - EmbeddedResourceReader.GetIntValue(1); i >= EmbeddedResourceReader.GetIntValue(0); i = i - EmbeddedResourceReader.GetIntValue(1))
		{
			System.Windows.Forms.Control control = parent.Controls[i];
			if (control is TabHeaderControl)
			{
				if (control.Visible)
				{
					return (control as TabHeaderControl).GetBackColor();
				}
			}
		}
		return Color.White;
	}

	public static Color GetWindowColor(UIConnectionInfo connectionInfo)
	{
		if (connectionInfo == null || !WindowColoringSettings.Default().Enabled)
		{
			return Color.Empty;
		}
		// Both names are upper-cased, and neither == nor Regex.IsMatch without options ignores
		// case. So an exact rule written as srv01 never matches a server named srv01, which is
		// compared as SRV01.
		string serverName = connectionInfo.ServerName.ToUpper();
		string databaseName = UIConnectionInfoUtil.GetDatabaseName(connectionInfo).ToUpper();
		DisplayStyle match = null;
		// ServerName, StripIsRegex, ColoringEnabled and StripColor are read as parallel lists by
		// the same index, so each must hold at least ServerName.Count entries.
		for (int i = EmbeddedResourceReader.GetIntValue(0); i < WindowColoringSettings.Default().ServerName.Count; i = i + EmbeddedResourceReader.GetIntValue(1))
		{
			DisplayStyle style = new DisplayStyle(WindowColoringSettings.Default().ServerName[i], Convert.ToBoolean(WindowColoringSettings.Default().StripIsRegex[i]), Convert.ToBoolean(WindowColoringSettings.Default().ColoringEnabled[i]), EmbeddedResourceReader.GetIntValue(0), Color.FromArgb(Convert.ToInt32(WindowColoringSettings.Default().StripColor[i])), "", Color.Empty);
			// The IsRegex branch treats ServerName and DatabaseName as regular expressions; the
			// other branch compares them as exact strings.
			if (style.IsEnabled() && style.IsRegex())
			{
				if (Regex.IsMatch(serverName, style.ServerName()) && (Regex.IsMatch(databaseName, style.DatabaseName()) || style.DatabaseName() == ""))
				{
					match = style;
					// A rule with an empty DatabaseName matches any database and only holds as a
					// fallback: the loop goes on, and a later match replaces it. A rule with a
					// database pattern ends the search.
					if (style.DatabaseName() == "")
					{
						continue;
					}
					break;
				}
			}
			else if (style.IsEnabled() && serverName == style.ServerName() && (databaseName == style.DatabaseName() || style.DatabaseName() == ""))
			{
				match = style;
				if (style.DatabaseName() != "")
				{
					break;
				}
			}
		}
		if (match == null)
		{
			return Color.Empty;
		}
		return match.BackColor();
	}

	public static bool ShouldFormatText()
	{
		bool result;
		// Object formatting takes precedence, and the EdPlus settings are consulted only when it
		// is off. With both features disabled, the final branch decides.
		if (TextFormatSettings.GetInstance().Enabled && TextFormatSettings.GetInstance().FormatDatabaseObjects)
		{
			result = EmbeddedResourceReader.GetIntValue(1) != 0;
		}
		else if (EdPlusSettings.Default().Enabled)
		{
			// Above this threshold a fixed result is returned; otherwise EnableFindInOE alone
			// decides.
			if (EdPlusSettings.Default().EnableExpandStar > EmbeddedResourceReader.GetIntValue(0))
			{
				result = EmbeddedResourceReader.GetIntValue(1) != 0;
			}
			else
			{
				result = EdPlusSettings.Default().EnableFindInOE;
			}
		}
		else
		{
			result = EmbeddedResourceReader.GetIntValue(0) != 0;
		}
		return result;
	}

	public static void SetFrameCaption(WindowFrame frame, string caption)
	{
		PostSharpAspectHost.SetFrameCaption(frame, caption);
	}

	public WindowColoringHelper()
	{
	}
}
