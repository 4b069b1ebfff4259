/*
 * Turns the focused results grid into statements and sends them to the editor or the clipboard,
 * with each method wrapped in aspect entry, exception and exit callbacks. Run stores the target in
 * Target, and OutputStatements later reads it to pick the destination. Exceptions go to the
 * aspect's OnException, whose FlowBehavior decides whether to swallow or rethrow.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.Grid;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using SSMSToolsPackFeatures.InsertStatements;

internal sealed partial class InsertStatementsCommand : FormatterBase
{
	public InsertStatementsCommand(AddinHost host)
		: base(host)
	{
	}

	/// <summary>
	/// Entry point for the command; the int both selects the output target and is kept in Target
	/// for OutputStatements to read.
	/// </summary>
	public override void Run(int target)
	{
		// The target is packed into the arguments so the aspect handlers can see the call's input.
		MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<int>
		{
			Arg0 = target
		});
		InsertStatementsCommandAspects.RunAspect.OnEntry(args);
		try
		{
			if (!InsertStatementsSettings.Default.Enabled)
			{
				// When disabled, only the message is shown, but OnExit still runs through the
				// finally block.
				MessageBox.Show(ResourceStrings.GetString(37634), ResourceStrings.GetString(37665), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			Target = target;
			DiagnosticsHost.GridFinder.PopulateCollections();
			gridControls = DiagnosticsHost.GridFinder.Collections.Focus.ControlOrAncestorFocused;
			// Only the first grid that reports Focused is used, and with none the command silently
			// does nothing.
			GridControl focusedGrid = gridControls.Where(grid => grid.Focused).FirstOrDefault();
			if (focusedGrid == null)
			{
				return;
			}
			string statements = BuildStatements(focusedGrid);
			OutputStatements(statements);
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			InsertStatementsCommandAspects.RunAspect.OnException(args);
			// Continue and Return clear the exception and end quietly, ThrowException throws
			// whatever the handler left in args.Exception, and any other value rethrows the
			// original with its stack.
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				args.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			InsertStatementsCommandAspects.RunAspect.OnExit(args);
		}
	}

	private void OutputStatements(string statements)
	{
		MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<string>
		{
			Arg0 = statements
		});
		InsertStatementsCommandAspects.OutputStatementsAspect.OnEntry(args);
		try
		{
			// A Target matching neither branch produces no output.
			if (Target == EmbeddedResourceReader.GetIntValue(8))
			{
				try
				{
					DiagnosticsHost.EditorState.Update(EmbeddedResourceReader.GetIntValue(0) != 0, EmbeddedResourceReader.GetIntValue(0) != 0);
					base.InsertText(statements);
				}
				finally
				{
					// This second Update runs even if InsertText throws, and its first flag is
					// read from a different value than before insertion.
					DiagnosticsHost.EditorState.Update(EmbeddedResourceReader.GetIntValue(1) != 0, EmbeddedResourceReader.GetIntValue(0) != 0);
				}
			}
			else if (Target == EmbeddedResourceReader.GetIntValue(7))
			{
				// The text goes to the clipboard as Unicode text.
				Clipboard.SetText(statements, TextDataFormat.UnicodeText);
				MessageBox.Show(ResourceStrings.GetString(37758), ResourceStrings.GetString(37815), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			InsertStatementsCommandAspects.OutputStatementsAspect.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				args.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			InsertStatementsCommandAspects.OutputStatementsAspect.OnExit(args);
		}
	}

	static InsertStatementsCommand()
	{
		// Runs before any instance exists, so the aspects are ready when Run first calls them.
		InsertStatementsCommandAspects.Initialize();
	}
}
