using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using System.Diagnostics;
using System.Windows.Forms;
using EnvDTE80;
using SSMSToolsPackFeatures.Regions;

// Ignore Spelling: Regions, Mgmt, Dba

/// <summary> Command for Regions and Debug/Release settings </summary>
/// <seealso cref="PackageBase" />
[ComVisible(false)]
public class RegionsSettingsPage : PackageBase
{
	private string _startRegionText = "--#region";
	private string _endRegionText = "--#endregion";

	static RegionsSettingsPage()
	{
		// Set this from code so that I don't reset it in the project
		DebugReleaseAndRegionSettings.GetInstance().Context["DefaultFileName"] = CfgPath;
	}

	/// <summary>Gets the settings that are applicable to this Package.</summary>
	/// <value>The settings that are applicable to this Package..</value>
	public override System.Configuration.ApplicationSettingsBase Settings { get => DebugReleaseAndRegionSettings.GetInstance(); }

	internal void AddCommands()
	{
		var settings = DebugReleaseAndRegionSettings.GetInstance();
		var addRegion = Host.Menus.Builder.AddCommand(vsCommandControlType.vsCommandControlTypeButton, "AddRegion", "Add Region", "Add Region", 0, Host.Shortcuts.Prefix + settings.CreateRegionShortCut);
		addRegion.AddClickHandler(AddRegion);
		addRegion.AddToCommandBar(Host.Menus.BaseMenu);
		var foldRegions = Host.Menus.Builder.AddCommand(vsCommandControlType.vsCommandControlTypeButton, "FoldRegions", "Fold Regions", "Fold Regions", 0, Host.Shortcuts.Prefix + settings.ParseRegionsShortCut);
		foldRegions.AddClickHandler(ProcessActiveDocument);
		foldRegions.AddToCommandBar(Host.Menus.BaseMenu);
		var showSettings = Host.Menus.Builder.AddCommand(vsCommandControlType.vsCommandControlTypeButton, "RegionsSettings", "Regions Settings...", "Regions Settings", 0, "");
		showSettings.AddClickHandler(MakeAppSettingsVisible);
		showSettings.AddToCommandBar(Host.Menus.ToolsMenu);
	}

	bool MakeAppSettingsVisible()
	{
		var dialog = new DebugReleaseAndPragmaRegionSettings();
		try
		{
			dialog.ShowDialog();
		}
		finally
		{
			dialog?.Dispose();
		}

		return true;
	}

	bool AddRegion()
	{
		return AddRegionAtSelection(_startRegionText, _endRegionText);
	}

	bool ProcessActiveDocument()
	{
		return ProcessDocument(Host.Dte.ActiveDocument);
	}

	bool ProcessDocument(EnvDTE.Document doc)
	{
		var document = ActiveDocumentLocator.GetTextDocument(doc);
		if (document == null) return false;

		// So that we only make a single entry for undo
		if (Host.Dte.UndoContext.IsOpen) Host.Dte.UndoContext.Close();
		// Opening one named context groups every fold into a single undo entry.
		Host.Dte.UndoContext.Open("RegionsAndConditionalPragmas_ProcessDocument", false);

		var _ = DebugReleaseAndRegionSettings.GetInstance().Enabled;

		// Check each line, from the bottom up
		var regions = new Stack<int>();
		var bRegionsEnabled = DebugReleaseAndRegionSettings.GetInstance().RegionsEnabled;
		// Starting from the last line is what lets the end-before-start matching work.
		var line = document.EndPoint.CreateEditPoint();
		line.StartOfLine();
		do
		{
			var text = line.GetText(line.LineLength);
			if (text.Length > 0 && bRegionsEnabled)
				ProcessCodeLines(line, text, ref regions, _startRegionText, _endRegionText);
			// Line 1 is processed before the loop stops, so a marker on the first line still
			// counts.
			if (line.Line == 1)
				break;
			line.StartOfLine();
			line.LineUp(1);
		} while (true);

		// So that we only make a single entry for undo
		if (Host.Dte.UndoContext.IsOpen) Host.Dte.UndoContext.Close();

		return true;
	}
	/// <summary>
	/// Lines arrive bottom-up, so an end marker is pushed before its start; the stack pairs each
	/// start with the nearest unmatched end below it, so nested sections fold correctly. A start
	/// with an empty stack is ignored.
	/// </summary>
	void ProcessCodeLines(EnvDTE.EditPoint line, string text, ref Stack<int> regions, string regionStartName, string regionEndName)
	{
		// Lines are scanned bottom-up, so look for a region end statement first
		var endOffset = text.IndexOf(regionEndName);
		// The pushed offset is just past the end marker, so the fold covers the whole end marker
		// line text up to that point.
		if (endOffset >= 0)
			regions.Push(line.AbsoluteCharOffset + endOffset + regionEndName.Length);

		// Close the innermost pending region once we hit a start statement
		if (text.Contains(regionStartName) && regions.Count > 0)
		{
			var end = regions.Pop();
			// OutlineSection takes a length counted from the line start, hence the absolute offset
			// is subtracted.
			line.OutlineSection(end - line.AbsoluteCharOffset);
			line.LineDown(1);
			line.LineUp(1);
		}
	}

	bool AddRegionAtSelection(string regionStart, string regionEnd)
	{
		if (!DebugReleaseAndRegionSettings.GetInstance().RegionsEnabled) return false;
		var doc = ActiveDocumentLocator.GetTextDocument(Host.Dte.ActiveWindow);
		if (doc == null || doc.Language.ToUpper() != "SQL") return false;
		var selection = doc.Selection;
		// Equal top and bottom points mean nothing is selected, so no markers are added.
		if (selection.TopPoint.EqualTo(selection.BottomPoint)) return false; // No selection

		// Create our edit points
		var top = selection.TopPoint.CreateEditPoint() as EditPoint2;

		// So that we only generate 1 undo record
		if (Host.Dte.UndoContext.IsOpen) Host.Dte.UndoContext.Close();
		Host.Dte.UndoContext.Open("RegionsAndConditionalPragmas_AddRegion", false);

		// The start marker goes in first, then topLine is read, so topLine is the line after the
		// inserted marker.
		top.Insert(regionStart + Environment.NewLine);
		long topLine;
		topLine = top.Line;
		top.InsertNewLine(1);
		// The bottom point is created after the top inserts, so it reflects the shifted selection
		// end.
		var bottom = selection.BottomPoint.CreateEditPoint() as EditPoint2;
		// A selection of whole lines ends at the start of the next line; the end marker goes after
		// the last selected line, not in front of that next line's text.
		if (bottom.LineCharOffset == 1)
		{
			bottom.LineUp(1);
			bottom.EndOfLine();
		}
		bottom.InsertNewLine(1);
		bottom.Insert(regionEnd);
		top.OutlineSection(bottom);
		selection.EndOfLine(true);

		if (Host.Dte.UndoContext.IsOpen)
		{
			// The caret goes to the start of the empty line after the start marker.
			selection.MoveToLineAndOffset((int)topLine, 1, false);
			Host.Dte.UndoContext.Close();
		}

		return true;
	}
}
