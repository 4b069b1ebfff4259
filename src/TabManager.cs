/*
 * Provides tab commands for SQL query editor windows: a picker to switch between windows,
 * reordering SQL document tabs by configured keys, renaming the active tab by dialog or
 * automatically from script text, and locking tabs out of sorting. The shared state is
 * sortLockedViews: LockSorting and UnlockSorting change it, and SortTabs reads it to skip locked
 * tabs. A dialog rename stores the new name in the editor control's Tag, and both auto-rename
 * methods return early when that Tag is set. Settings come from EdPlusSettings.Default() on each
 * read, so changes apply on the next call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.VisualStudio.PlatformUI.Shell;
using SSMSToolsPackFeatures.EdPlus;
using Window = EnvDTE.Window;
using View = Microsoft.VisualStudio.PlatformUI.Shell.View;
using WindowFrame = Microsoft.VisualStudio.Platform.WindowManagement.WindowFrame;
using WindowFrameTitle = Microsoft.VisualStudio.Platform.WindowManagement.WindowFrameTitle;


internal sealed partial class TabManager
{
	// The tabs whose sorting is locked: Sort Tabs leaves them out.
	private readonly HashSet<ViewElement> sortLockedViews = new HashSet<ViewElement>();

	internal bool ShowTabSwitcher()
	{
		if (EdPlusSettings.Default().Enabled)
		{
			string activeWinCaption;
			// Every window whose Kind is not "Tool" is offered. The choice comes back as a caption
			// only, so it is matched back by caption later on.
			var queryTabWins = ShellServices.Dte.Windows.OfType<Window>().Where(w => w.Kind.Equals("Tool", StringComparison.OrdinalIgnoreCase) == false).ToList();
			activeWinCaption = ShellServices.Dte.ActiveWindow.Caption;

			using (var picker = new ItemPickerForm(queryTabWins.Select(w => w.Caption).ToList(), activeWinCaption))
			{
				var pos = Cursor.Position;
				// Places the picker at a fixed offset up and left of the mouse cursor;
				// RenameTabWithDialog uses the same offset.
				picker.Location = new Point(pos.X - 71, pos.Y - 186);

				if (picker.ShowDialog(ActiveDocumentLocator.MainWindow) == DialogResult.OK)
				{
					activeWinCaption = picker.GetResult();
				}
				else
				{
					return false;
				}
			}

			// When several windows share a caption, the first one in DTE order is activated.
			Window curWindow = queryTabWins.FirstOrDefault(w => w.Caption == activeWinCaption);

			if (curWindow != null)
			{
				curWindow.Activate();
				return true;
			}
		}

		return false;
	}

	internal bool SortTabs()
	{
		if (EdPlusSettings.Default().Enabled)
		{
			// Captured before any tab moves so the same view can be selected again after
			// reordering.
			var activeView = Microsoft.VisualStudio.PlatformUI.Shell.ViewManager.Instance.ActiveView;
			var wins = new List<ConnectionViewModel>();
			var queryTabWins = ShellServices.Dte.Windows.OfType<Window>().Where(w => w.Kind.Equals("Document", StringComparison.OrdinalIgnoreCase)).ToList();
			foreach (var qtw in queryTabWins)
			{
				var textDoc = ActiveDocumentLocator.GetTextDocument(qtw);
				// Only documents whose language is SQL or SQL_Platform_Script take part; other
				// documents keep their place.
				if (textDoc == null ||
					(textDoc.Language.Equals("SQL", StringComparison.OrdinalIgnoreCase) == false &&
					textDoc.Language.Equals("SQL_Platform_Script", StringComparison.OrdinalIgnoreCase) == false))
				{
					continue;
				}

				var windowFrame = ShellServices.QueryEditor.FindCurrentWindowFrame(qtw);
				var connectionInfo = ShellServices.QueryEditor.GetUiConnectionInfo(windowFrame);

				var frame = windowFrame as WindowFrame;
				// Windows whose frame is not a WindowFrame have no view to move, and locked ones
				// stay out of the sort, so they are skipped.
				if (frame != null && !sortLockedViews.Contains(frame.FrameView))
				{
					wins.Add(new ConnectionViewModel { 
						Label = qtw.Caption, 
						ConnectionInfo = connectionInfo,
						View = frame.FrameView
					});
				}
			}

			// Each ';'-separated entry keeps only the text before its first '.', so
			// "Name.a;Database.b;Server" gives the keys Name, Database and Server.
			var sortKeys = EdPlusSettings.Default().TabSortingOrder.Split(';').Select(x => x.Split('.').First()).ToList();

			var sortedWins = SortWindows(wins.AsQueryable(), sortKeys);
			
			// Each tab is moved to position 0, going from last to first, so the sorted list ends
			// up at the front in order. For example, sorted A,B,C: C goes first, then B, then A,
			// which leaves A,B,C. Locked and unsorted tabs fall in behind them.
			for (int index = sortedWins.Count - 1; index >= 0; index--)
			{
				var win = sortedWins[index];
				PostSharpAspectHost.MoveTabToPosition(win.View, 0);
			}
			if (activeView != null)
				activeView.Parent.SelectedElement = activeView;

			return true;
		}
		return false;
	}

	private List<ConnectionViewModel> SortWindows(IQueryable<ConnectionViewModel> wins, IList<string> sortKeys)
	{
		// sortKeys must hold at least three entries. Any entries after the third are ignored.
		var sort1 = SortKey(sortKeys[0]);
		var sort2 = SortKey(sortKeys[1]);
		var sort3 = SortKey(sortKeys[2]);

		wins = wins.OrderBy(sort1).ThenBy(sort2).ThenBy(sort3);
		return wins.ToList();
	}

	/// <summary>
	/// Builds an expression rather than a delegate because it feeds IQueryable.OrderBy. Any key
	/// other than "Database" or "Name" sorts by server name. A null connection gives "", which
	/// sorts before every name.
	/// </summary>
	private Expression<Func<ConnectionViewModel, string>> SortKey(string key)
	{
		if (key == "Database")
			return w => (w.ConnectionInfo == null) ? "" :
				UIConnectionInfoUtil.GetDatabaseName(w.ConnectionInfo);
		else if (key == "Name")
			return w => w.Label;

		return w => (w.ConnectionInfo == null) ? "" : w.ConnectionInfo.ServerName;
	}

	internal bool RenameTabWithDialog()
	{
		if (EdPlusSettings.Default().Enabled == false)
			return false;

		var activeView = Microsoft.VisualStudio.PlatformUI.Shell.ViewManager.Instance.ActiveView;
		if (activeView == null)
			return false;

		// Titles of the other visible tabs in the same group are handed to the dialog; the active
		// tab's own title is left out.
		List<string> otherTabNames = activeView.Parent.VisibleChildren.OfType<View>()
			.Where(view => view != activeView)
			.Select(view => view.Title.ToString())
			.ToList();
		var frameTitle = activeView.Title as WindowFrameTitle;
		string currentName = frameTitle.Title;

		using (TextPromptDialog dialog = new TextPromptDialog(currentName, otherTabNames))
		{
			var pos = Cursor.Position;
			dialog.Location = new Point(pos.X - 71, pos.Y - 186);
			if (dialog.ShowDialog(ActiveDocumentLocator.MainWindow) != DialogResult.OK)
				return false;

			string newName = dialog.InputText;
			// An unchanged or blank name returns false and touches nothing.
			if (newName == currentName || string.IsNullOrWhiteSpace(newName))
				return false;

			// Sets both the annotated and the plain title, then the frame caption, so each place
			// that shows the name agrees.
			frameTitle.AnnotatedTitle = newName;
			frameTitle.Title = newName;

			Control editorControl = ShellServices.QueryEditor.EditorControl;
			// A non-null Tag marks the tab as named by hand, which stops both auto-rename methods
			// from overwriting it.
			if (editorControl != null)
				editorControl.Tag = newName;

			PostSharpAspectHost.SetFrameCaption(ShellServices.QueryEditor.VsSqlFrame as WindowFrame, newName);
		}
		return true;
	}

	internal void ApplyFirstCharsTabTitle()
	{
		if (EdPlusSettings.Default().Enabled == false || EdPlusSettings.Default().AutoRenameTabsToFirstNScriptChars == false)
		{
			return;
		}
		
		// AutoRenameTabsChoice picks the mode: 0 runs this first-characters rename, and 1 runs
		// ApplyRegexTabTitle.
		if (EdPlusSettings.Default().AutoRenameTabsChoice != 0)
		{
			return;
		}
		// Do not change name of tabs who are already handled manually.
		if (ShellServices.QueryEditor.EditorControl.Tag != null)
		{
			return;
		}

		TextDocument td = ActiveDocumentLocator.GetTextDocument(ShellServices.Dte.ActiveWindow);
		if (td == null)
		{
			return;
		}

		var activeView = Microsoft.VisualStudio.PlatformUI.Shell.ViewManager.Instance.ActiveView;
		if (activeView == null)
		{
			return;
		}

		string txt;
		var frameTitle = activeView.Title as WindowFrameTitle;
		var frame = ShellServices.QueryEditor.VsSqlFrame as WindowFrame;
		// A configured start line past the document's last line leaves the title unchanged.
		if (EdPlusSettings.Default().AutoRenameTabsToFirstNScriptCharsLineStart > td.EndPoint.Line)
		{
			return;
		}

		EditPoint editPoint = td.StartPoint.CreateEditPoint();
		// Reads the configured line from column 1. A non-blank line is trimmed and cut to
		// AutoRenameTabsTakeFirstNChars, so "  SELECT * FROM Orders" with 10 gives "SELECT * F".
		editPoint.MoveToLineAndOffset(EdPlusSettings.Default().AutoRenameTabsToFirstNScriptCharsLineStart, 1);
		txt = editPoint.GetText(editPoint.LineLength);
		if (!string.IsNullOrWhiteSpace(txt))
		{
			txt = txt.Trim();
			string newTabName = txt.Substring(0, Math.Min(txt.Length, EdPlusSettings.Default().AutoRenameTabsTakeFirstNChars));
			frameTitle.Title = newTabName;
			frameTitle.AnnotatedTitle = newTabName;
			PostSharpAspectHost.SetFrameCaption(frame, newTabName);
			return;
		}

		// The start line is blank, so scanning begins either at the document start (NextLine
		// setting 0) or at the line after it.
		var startLine = 1;
		if (EdPlusSettings.Default().AutoRenameTabsToFirstNScriptCharsNextLine == 0)
		{
			editPoint.StartOfDocument();
		}
		else
		{
			editPoint.LineDown();
			startLine = editPoint.Line;
		}

		for (var i = startLine; i <= Math.Min(td.EndPoint.Line, 70); i++)
		{
			txt = editPoint.GetText(editPoint.LineLength);
			if (string.IsNullOrWhiteSpace(txt))
			{
				editPoint.LineDown();
			}
			else
			{
				txt = txt.Trim();

				string newTabName = txt.Substring(0, Math.Min(txt.Length, EdPlusSettings.Default().AutoRenameTabsTakeFirstNChars));
				frameTitle.Title = newTabName;
				frameTitle.AnnotatedTitle = newTabName;
				PostSharpAspectHost.SetFrameCaption(frame, newTabName);
				break;
			}
		}
	}

	internal void ApplyRegexTabTitle()
	{
		if (EdPlusSettings.Default().Enabled == false || EdPlusSettings.Default().AutoRenameTabsToFirstNScriptChars == false)
		{
			return;
		}

		if (EdPlusSettings.Default().AutoRenameTabsChoice != 1)
		{
			return;
		}

		// Do not change name of tabs who are already handled manually.
		if (ShellServices.QueryEditor.EditorControl.Tag != null)
		{
			return;
		}

		TextDocument td = ActiveDocumentLocator.GetTextDocument(ShellServices.Dte.ActiveWindow);
		if (td == null)
		{
			return;
		}

		var activeView = Microsoft.VisualStudio.PlatformUI.Shell.ViewManager.Instance.ActiveView;
		if (activeView == null)
		{
			return;
		}

		string txt;
		var frameTitle = activeView.Title as WindowFrameTitle;
		var frame = ShellServices.QueryEditor.VsSqlFrame as WindowFrame;

		// The pattern is matched case-insensitively against the text from the document start down
		// to AutoRenameTabsRegexTopLinesRange + 1 lines.
		var regex = new Regex(EdPlusSettings.Default().AutoRenameTabsRegex, RegexOptions.IgnoreCase);
		var start = td.StartPoint.CreateEditPoint();
		var end = td.StartPoint.CreateEditPoint();
		end.LineDown(EdPlusSettings.Default().AutoRenameTabsRegexTopLinesRange + 1);
		var code = start.GetText(end);
		var match = regex.Match(code);

		if (match.Success)
		{
			// Strips "USE [" and every "]" from the match, so "USE [Sales]" becomes "Sales" before
			// being cut to the configured length.
			txt = match.Value.Replace("USE [", "").Replace("]", "");
			string newTabName = txt.Substring(0, Math.Min(txt.Length, EdPlusSettings.Default().AutoRenameTabsTakeFirstNChars));
			frameTitle.Title = newTabName;
			frameTitle.AnnotatedTitle = newTabName;
			PostSharpAspectHost.SetFrameCaption(frame, newTabName);
		}
	}

	internal bool RefreshAllWindowTitles()
	{
		foreach (Window window in ShellServices.Dte.Windows)
		{
			// Activates each window in turn.
			FindAndActivateTab(window);
		}

		return true;
	}

	internal bool RefreshActiveWindowTitle()
	{
		FindAndActivateTab(ShellServices.Dte.ActiveWindow);
		return true;
	}

	private void FindAndActivateTab(Window window)
	{
		window.Activate();
	}

	internal bool LockSorting()
	{
		var activeView = Microsoft.VisualStudio.PlatformUI.Shell.ViewManager.Instance.ActiveView;
		// HashSet.Add returns false for a tab that is already locked, so a second lock reports
		// false. Likewise, UnlockSorting reports false for a tab that was not locked.
		return activeView != null && sortLockedViews.Add(activeView);
	}

	internal bool UnlockSorting()
	{
		var activeView = Microsoft.VisualStudio.PlatformUI.Shell.ViewManager.Instance.ActiveView;
		return activeView != null && sortLockedViews.Remove(activeView);
	}
}
