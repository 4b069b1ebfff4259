/*
 * Handles two commands: one opens a query editor on the host's current connection, and one shows
 * the cache settings dialog and resets items by database only when it is accepted.
 */
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SSMSToolsPackFeatures.DatabaseCache;
using System.Runtime.InteropServices;
using System.Windows.Forms;

[ComVisible(false)]
public partial class CacheSettingsPresenter : PackageBase
{
	/// <summary>
	/// Runs once before the type is first used, so the context entry is already set when any
	/// instance runs.
	/// </summary>
	static CacheSettingsPresenter()
	{
		DbCacheSettings.Default.Context["isSqldw"] = "1";
	}

	private bool OnCurrentConnection()
	{
		UIConnectionInfo connection = base.Host.Connection.CurrentConnectionInfo;
		base.Host.QueryEditor.Open(connection, "", "");
		return true;
	}

	private bool OnCacheSettings()
	{
		using (CacheSettingsForm cacheSettingsForm = new CacheSettingsForm(base.Host))
		{
			// If the dialog is cancelled, items stay as they are; the using block disposes the
			// form in both cases.
			if (cacheSettingsForm.ShowDialog() == DialogResult.OK)
			{
				this.ResetItemsByDatabase();
			}
		}
		return true;
	}
}
