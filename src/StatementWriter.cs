using System.IO;
using System.Text;

internal class StatementWriter
{
	protected int Target;
	protected readonly AddinHost Host;

	public StatementWriter(AddinHost host)
	{
		Host = host;
	}

	/// <summary>
	/// Does nothing in the base class, so a subclass that does not override it produces no output
	/// for any target.
	/// </summary>
	public virtual void Run(int target)
	{
	}

	protected void InsertText(string text)
	{
		// Returns quietly, inserting nothing, when there is no active window or that window has no
		// text document.
		EnvDTE.Window window = DiagnosticsHost.ActiveDocumentSource.GetActiveWindow();
		if (window == null)
		{
			return;
		}

		EnvDTE.TextDocument textDocument = ActiveDocumentLocator.GetTextDocument(window);
		if (textDocument == null)
		{
			return;
		}

		// Inserts at the document's start point, ahead of any existing text, not at the caret.
		textDocument.StartPoint.CreateEditPoint().Insert(text);
	}

	protected void WriteText(string text, TextWriter writer)
	{
		writer.Write(text);
		// Flushing after each call pushes the text straight to the underlying stream instead of
		// leaving it buffered until disposal.
		writer.Flush();
	}

	protected void WriteLineText(string text, TextWriter writer)
	{
		writer.WriteLine(text);
		writer.Flush();
	}

	protected TextWriter CreateWriter(string path)
	{
		// UTF-8 is kept when the setting matches none of the names below.
		Encoding encoding = Encoding.UTF8;
		string configured = SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Default.Encoding;

		// The setting is compared with each encoding's display name, so a value equal to
		// Encoding.Unicode.EncodingName selects UTF-16 little-endian.
		if (configured == Encoding.ASCII.EncodingName)
		{
			encoding = Encoding.ASCII;
		}
		else if (configured == Encoding.BigEndianUnicode.EncodingName)
		{
			encoding = Encoding.BigEndianUnicode;
		}
		else if (configured == Encoding.Unicode.EncodingName)
		{
			encoding = Encoding.Unicode;
		}
		else if (configured == Encoding.UTF32.EncodingName)
		{
			encoding = Encoding.UTF32;
		}
		else if (configured == Encoding.UTF7.EncodingName)
		{
			encoding = Encoding.UTF7;
		}

		// The file is appended to when the read value is nonzero and overwritten otherwise.
		return new StreamWriter(path, EmbeddedResourceReader.GetIntValue(0) != 0, encoding);
	}

	/// <summary>
	/// Runs work on the worker, then on this thread deliver when work returned true; an error is
	/// shown instead.
	/// </summary>
	protected void RunWorker(SearchWorker worker, System.Func<SearchWorker, bool> work, System.Func<SearchWorker, bool> deliver)
	{
		// The result of work is passed through e.Result and cast to bool in the completion
		// handler.
		worker.DoWork += (sender, e) => e.Result = work(worker);
		worker.RunWorkerCompleted += (sender, e) =>
		{
			if (e.Error != null)
			{
				System.Windows.Forms.MessageBox.Show(e.Error.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
			else if ((bool)e.Result)
			{
				deliver(worker);
			}
		};
		// Both handlers are attached before the worker starts, so the completion handler sees the
		// outcome.
		worker.RunWorkerAsync();
	}

	static StatementWriter()
	{
		// Runs once, before the type is first used.
		StatementWriterAspects.Initialize();
	}
}
