/*
 * Editor commands for the active query window. One reads an object's definition from the connected
 * server and opens it in a new query editor. Two select a statement or the script up to the caret
 * and run it through the host's Query.Execute command. A pre-run check parses the text about to
 * run, collects warnings and asks the user to confirm. Each command starts from the active text
 * document and EdPlusSettings.Default(), and returns false when there is nothing to act on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Microsoft.VisualStudio.PlatformUI.Shell;
using SSMSToolsPackFeatures.EdPlus;

internal sealed class ConnectionViewModel
{
	public string Label;

	public UIConnectionInfo ConnectionInfo;

	public ViewElement View;
}

/// <summary>Opens the definition of the object at the caret, read from the server of the active window.</summary>
internal sealed class ObjectDefinitionCommand
{
	/// <summary>
	/// Returns false when the feature is off, no object name is found at the caret, there is no
	/// current connection, the query raises a SqlException or the server returns no definition;
	/// true only after an editor is opened.
	/// </summary>
	internal bool ShowObjectDefinition()
	{
		if (!EdPlusSettings.Default().Enabled)
			return false;

		EnvDTE.TextDocument document = ActiveDocumentLocator.GetTextDocument(ShellServices.Dte.ActiveWindow);
		SchemaObjectName name = document == null ? null : FindInOeCommands.ObjectAtCaret(document);
		UIConnectionInfo connection = AddinHost.Current.Connection.CurrentConnectionInfo;
		if (name == null || connection == null)
			return false;

		SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
		builder.DataSource = connection.ServerName;
		// A database part in the name wins over the connection's database, so a three-part name
		// reads from the database it names.
		builder.InitialCatalog = name.DatabaseIdentifier != null ? name.DatabaseIdentifier.Value : UIConnectionInfoUtil.GetDatabaseName(connection);
		// Authentication type 0 is taken as integrated security; any other type uses the
		// connection's user name and password.
		builder.IntegratedSecurity = connection.AuthenticationType == 0;
		int timeout;
		// The connection's timeout is copied only when the advanced option parses as an integer;
		// otherwise the builder's default stays.
		if (int.TryParse(connection.AdvancedOptions["CONNECTION_TIMEOUT"], out timeout))
			builder.ConnectTimeout = timeout;
		if (!builder.IntegratedSecurity)
		{
			builder.UserID = connection.UserName;
			builder.Password = connection.Password ?? "";
		}

		string definition;
		try
		{
			using (SqlConnection sql = new SqlConnection(builder.ConnectionString))
			using (SqlCommand command = new SqlCommand("SELECT OBJECT_DEFINITION(OBJECT_ID(@name))", sql))
			{
				// The whole name text goes in as a parameter to OBJECT_ID, so the server resolves
				// schema and brackets and nothing is concatenated into the SQL.
				command.Parameters.AddWithValue("@name", FragmentText.GetFragmentText(name));
				sql.Open();
				definition = command.ExecuteScalar() as string;
			}
		}
		catch (SqlException ex)
		{
			// Only SqlException is caught and shown; other exceptions propagate to the caller.
			MessageBox.Show(ActiveDocumentLocator.MainWindow, ex.Message, "Show Object Definition", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return false;
		}
		// OBJECT_DEFINITION yields NULL when the server cannot resolve the name or gives no
		// definition, which ends the command without opening anything.
		if (definition == null)
			return false;

		// The file name is the base identifier alone, so dbo.MyProc opens as MyProc.sql.
		AddinHost.Current.QueryEditor.Open(connection, name.BaseIdentifier.Value + ".sql", definition);
		return true;
	}
}

/// <summary>Runs the statement at the caret, or the script up to the caret, through the host's Execute.</summary>
internal sealed class RunAtCursorCommands
{
	internal bool RunStatementAtCursor()
	{
		EnvDTE.TextDocument document = ActiveDocumentLocator.GetTextDocument(ShellServices.Dte.ActiveWindow);
		if (!EdPlusSettings.Default().Enabled || document == null)
			return false;

		IList<ParseError> errors;
		// The whole document is parsed; the parse errors are discarded, and any statements the
		// parser still returns can be chosen.
		TSqlScript script = new TSql160Parser(true).Parse(new StringReader(document.StartPoint.CreateEditPoint().GetText(document.EndPoint)), out errors) as TSqlScript;
		EnvDTE.VirtualPoint caret = document.Selection.ActivePoint;
		// The statement under the caret, or with the caret between statements, the one before it.
		TSqlStatement statement = script == null ? null : script.Batches.SelectMany(b => b.Statements)
			.LastOrDefault(s => s.StartLine < caret.Line || (s.StartLine == caret.Line && s.StartColumn <= caret.LineCharOffset));
		if (statement == null)
			return false;

		// With this setting the selection stops at the caret instead of at the statement's last
		// token.
		if (EdPlusSettings.Default().RunStatementAtCursorOnlyUpToCursor)
			return Run(document.Selection, statement.StartLine, statement.StartColumn, caret.Line, caret.LineCharOffset);

		TSqlParserToken last = statement.ScriptTokenStream[statement.LastTokenIndex];
		string[] lastLines = last.Text.Split('\n');
		return Run(document.Selection, statement.StartLine, statement.StartColumn,
			last.Line + lastLines.Length - 1, (lastLines.Length == 1 ? last.Column : 1) + lastLines[lastLines.Length - 1].Length);
	}

	internal bool ExecuteUpToCursor()
	{
		EnvDTE.TextDocument document = ActiveDocumentLocator.GetTextDocument(ShellServices.Dte.ActiveWindow);
		if (!EdPlusSettings.Default().Enabled || document == null)
			return false;

		EnvDTE.VirtualPoint caret = document.Selection.ActivePoint;
		// Everything from the document's first position up to the caret is selected and run.
		return Run(document.Selection, 1, 1, caret.Line, caret.LineCharOffset);
	}

	/// <summary>Selects the text between the two positions and executes it; then, unless RunStatementAtCursorSelectQuery, puts the caret back.</summary>
	private static bool Run(EnvDTE.TextSelection selection, int startLine, int startColumn, int endLine, int endColumn)
	{
		// The caret is read before the selection moves, because both moves change ActivePoint.
		int caretLine = selection.ActivePoint.Line;
		int caretColumn = selection.ActivePoint.LineCharOffset;
		// The first move collapses the selection at the start, and the second extends it to the
		// end, so the executed text is exactly that range.
		selection.MoveToLineAndOffset(startLine, startColumn, false);
		selection.MoveToLineAndOffset(endLine, endColumn, true);
		ShellServices.Dte.ExecuteCommand("Query.Execute", "");
		if (!EdPlusSettings.Default().RunStatementAtCursorSelectQuery)
			selection.MoveToLineAndOffset(caretLine, caretColumn, false);
		return true;
	}
}

internal sealed class HarmfulStatementsDialog : Form
{
	private IContainer components = null;

	private Panel pnlMain;

	private DataGridView dgvT;

	private Panel pnlB;

	private Button btnCancel;

	private Button btnOK;

	private Label lblTitle;

	private Button btnSettings;

	private Label lblHeader;

	private Panel pnlMsg;

	private Label lblMsg;

	private DataGridViewTextBoxColumn ColWarning;

	private DataGridViewTextBoxColumn ColStatement;

	private DataGridViewTextBoxColumn ColLocation;

	/// <summary>
	/// DialogResult is preset here, so closing the form by any path other than a button returns
	/// that preset value.
	/// </summary>
	public HarmfulStatementsDialog(IList<StatementWarning> items, Control sourceControl, string message)
	{
		InitializeComponent();
		DialogResult = (DialogResult)EmbeddedResourceReader.GetIntValue(45);
		foreach (StatementWarning item in items)
		{
			// Each row uses the same index lookups as the column array in InitializeComponent, so
			// a row's values land in the matching columns.
			object[] row = new object[EmbeddedResourceReader.GetIntValue(8)];
			row[EmbeddedResourceReader.GetIntValue(0)] = item.Label;
			row[EmbeddedResourceReader.GetIntValue(1)] = item.Hint;
			row[EmbeddedResourceReader.GetIntValue(4)] = item.Location;
			dgvT.Rows.Add(row);
		}
		dgvT[EmbeddedResourceReader.GetIntValue(0), EmbeddedResourceReader.GetIntValue(0)].Selected = EmbeddedResourceReader.GetIntValue(0) != 0;
		// Clearing CurrentCell leaves no cell with focus when the dialog opens.
		dgvT.CurrentCell = null;
		lblMsg.Text = message;
		if (sourceControl != null)
		{
			// The panel behind the message takes the color found for the source control, while the
			// label itself stays white.
			pnlMsg.BackColor = WindowColoringHelper.FindControlColor(sourceControl);
			lblMsg.BackColor = Color.White;
		}
	}

	private void btnSettings_Click(object sender, EventArgs e)
	{
		using (DetailsDialog dialog = new DetailsDialog())
		{
			dialog.ShowDialog();
		}
	}

	private void lblTitle_MouseDown(object sender, MouseEventArgs e)
	{
		if ((int)e.Button == EmbeddedResourceReader.GetIntValue(214))
		{
			NativeMethods.ReleaseCapture();
			// Mouse capture is released first, then a message is sent to this form's own window
			// handle.
			NativeMethods.SendMessage(this.Handle, EmbeddedResourceReader.GetIntValue(144), EmbeddedResourceReader.GetIntValue(4), EmbeddedResourceReader.GetIntValue(0));
		}
	}

	private void HarmfulStatementsDialog_KeyDown(object sender, KeyEventArgs e)
	{
		// KeyDown sees these keys before the grid because InitializeComponent turns KeyPreview on.
		if ((int)e.KeyCode == EmbeddedResourceReader.GetIntValue(55)
			|| (e.Shift && (int)e.KeyCode == EmbeddedResourceReader.GetIntValue(55))
			|| (e.Control && (int)e.KeyCode == EmbeddedResourceReader.GetIntValue(153)))
		{
			DialogResult = (DialogResult)EmbeddedResourceReader.GetIntValue(44);
			Close();
		}
		else if ((int)e.KeyCode == EmbeddedResourceReader.GetIntValue(31) || (int)e.KeyCode == EmbeddedResourceReader.GetIntValue(31))
		{
			DialogResult = (DialogResult)EmbeddedResourceReader.GetIntValue(45);
			Close();
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Every number and string here comes from EmbeddedResourceReader or ResourceStrings lookups.
	/// The column indices must stay in step with the row indices used in the constructor.
	/// </summary>
	private void InitializeComponent()
	{
		DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
		DataGridViewCellStyle statementStyle = new DataGridViewCellStyle();
		this.pnlMain = new Panel();
		this.dgvT = new DataGridView();
		this.pnlMsg = new Panel();
		this.lblMsg = new Label();
		this.pnlB = new Panel();
		this.lblHeader = new Label();
		this.btnSettings = new Button();
		this.btnOK = new Button();
		this.btnCancel = new Button();
		this.lblTitle = new Label();
		this.ColWarning = new DataGridViewTextBoxColumn();
		this.ColStatement = new DataGridViewTextBoxColumn();
		this.ColLocation = new DataGridViewTextBoxColumn();
		this.pnlMain.SuspendLayout();
		((ISupportInitialize)this.dgvT).BeginInit();
		this.pnlMsg.SuspendLayout();
		this.pnlB.SuspendLayout();
		this.SuspendLayout();

		this.pnlMain.BorderStyle = (BorderStyle)EmbeddedResourceReader.GetIntValue(1);
		this.pnlMain.Controls.Add(this.dgvT);
		this.pnlMain.Controls.Add(this.pnlMsg);
		this.pnlMain.Controls.Add(this.pnlB);
		this.pnlMain.Controls.Add(this.lblTitle);
		this.pnlMain.Dock = (DockStyle)EmbeddedResourceReader.GetIntValue(25);
		this.pnlMain.Location = new Point(EmbeddedResourceReader.GetIntValue(0), EmbeddedResourceReader.GetIntValue(0));
		this.pnlMain.Name = ResourceStrings.GetString(78936);
		this.pnlMain.Size = new Size(EmbeddedResourceReader.GetIntValue(360), EmbeddedResourceReader.GetIntValue(279));
		this.pnlMain.TabIndex = EmbeddedResourceReader.GetIntValue(0);

		this.dgvT.AllowUserToAddRows = EmbeddedResourceReader.GetIntValue(0) != 0;
		this.dgvT.AllowUserToDeleteRows = EmbeddedResourceReader.GetIntValue(0) != 0;
		alternatingStyle.BackColor = Color.WhiteSmoke;
		this.dgvT.AlternatingRowsDefaultCellStyle = alternatingStyle;
		this.dgvT.BackgroundColor = Color.White;
		this.dgvT.BorderStyle = (BorderStyle)EmbeddedResourceReader.GetIntValue(0);
		this.dgvT.CellBorderStyle = (DataGridViewCellBorderStyle)EmbeddedResourceReader.GetIntValue(7);
		this.dgvT.ColumnHeadersBorderStyle = (DataGridViewHeaderBorderStyle)EmbeddedResourceReader.GetIntValue(7);
		this.dgvT.ColumnHeadersHeight = EmbeddedResourceReader.GetIntValue(113);
		this.dgvT.ColumnHeadersHeightSizeMode = (DataGridViewColumnHeadersHeightSizeMode)EmbeddedResourceReader.GetIntValue(1);
		DataGridViewColumn[] columns = new DataGridViewColumn[EmbeddedResourceReader.GetIntValue(8)];
		columns[EmbeddedResourceReader.GetIntValue(0)] = this.ColWarning;
		columns[EmbeddedResourceReader.GetIntValue(1)] = this.ColStatement;
		columns[EmbeddedResourceReader.GetIntValue(4)] = this.ColLocation;
		this.dgvT.Columns.AddRange(columns);
		this.dgvT.Dock = (DockStyle)EmbeddedResourceReader.GetIntValue(25);
		this.dgvT.EditMode = (DataGridViewEditMode)EmbeddedResourceReader.GetIntValue(0);
		this.dgvT.Location = new Point(EmbeddedResourceReader.GetIntValue(0), EmbeddedResourceReader.GetIntValue(372));
		this.dgvT.MultiSelect = EmbeddedResourceReader.GetIntValue(0) != 0;
		this.dgvT.Name = ResourceStrings.GetString(78915);
		this.dgvT.ReadOnly = EmbeddedResourceReader.GetIntValue(1) != 0;
		this.dgvT.RowHeadersVisible = EmbeddedResourceReader.GetIntValue(0) != 0;
		this.dgvT.RowTemplate.Height = EmbeddedResourceReader.GetIntValue(146);
		this.dgvT.RowTemplate.ReadOnly = EmbeddedResourceReader.GetIntValue(1) != 0;
		this.dgvT.Size = new Size(EmbeddedResourceReader.GetIntValue(332), EmbeddedResourceReader.GetIntValue(374));
		this.dgvT.TabIndex = EmbeddedResourceReader.GetIntValue(0);
		this.dgvT.TabStop = EmbeddedResourceReader.GetIntValue(0) != 0;

		this.pnlMsg.BackColor = Color.White;
		this.pnlMsg.Controls.Add(this.lblMsg);
		this.pnlMsg.Dock = (DockStyle)EmbeddedResourceReader.GetIntValue(1);
		this.pnlMsg.Location = new Point(EmbeddedResourceReader.GetIntValue(0), EmbeddedResourceReader.GetIntValue(293));
		this.pnlMsg.Name = ResourceStrings.GetString(78965);
		this.pnlMsg.Size = new Size(EmbeddedResourceReader.GetIntValue(332), EmbeddedResourceReader.GetIntValue(113));
		this.pnlMsg.TabIndex = EmbeddedResourceReader.GetIntValue(8);

		this.lblMsg.Anchor = (AnchorStyles)EmbeddedResourceReader.GetIntValue(27);
		this.lblMsg.Location = new Point(EmbeddedResourceReader.GetIntValue(0), EmbeddedResourceReader.GetIntValue(25));
		this.lblMsg.Name = ResourceStrings.GetString(78972);
		this.lblMsg.Size = new Size(EmbeddedResourceReader.GetIntValue(584), EmbeddedResourceReader.GetIntValue(27));
		this.lblMsg.TabIndex = EmbeddedResourceReader.GetIntValue(0);
		this.lblMsg.Text = ResourceStrings.GetString(78998);
		this.lblMsg.TextAlign = (ContentAlignment)EmbeddedResourceReader.GetIntValue(43);

		this.pnlB.Controls.Add(this.lblHeader);
		this.pnlB.Controls.Add(this.btnSettings);
		this.pnlB.Controls.Add(this.btnOK);
		this.pnlB.Controls.Add(this.btnCancel);
		this.pnlB.Dock = (DockStyle)EmbeddedResourceReader.GetIntValue(4);
		this.pnlB.Location = new Point(EmbeddedResourceReader.GetIntValue(0), EmbeddedResourceReader.GetIntValue(376));
		this.pnlB.Name = ResourceStrings.GetString(78993);
		this.pnlB.Size = new Size(EmbeddedResourceReader.GetIntValue(332), EmbeddedResourceReader.GetIntValue(71));
		this.pnlB.TabIndex = EmbeddedResourceReader.GetIntValue(1);

		this.lblHeader.AutoSize = EmbeddedResourceReader.GetIntValue(1) != 0;
		this.lblHeader.Location = new Point(EmbeddedResourceReader.GetIntValue(178), EmbeddedResourceReader.GetIntValue(45));
		this.lblHeader.Name = ResourceStrings.GetString(79000);
		this.lblHeader.Size = new Size(EmbeddedResourceReader.GetIntValue(403), EmbeddedResourceReader.GetIntValue(231));
		this.lblHeader.TabIndex = EmbeddedResourceReader.GetIntValue(195);
		this.lblHeader.Text = ResourceStrings.GetString(78979);

		this.btnSettings.Anchor = (AnchorStyles)EmbeddedResourceReader.GetIntValue(44);
		this.btnSettings.Location = new Point(EmbeddedResourceReader.GetIntValue(25), EmbeddedResourceReader.GetIntValue(25));
		this.btnSettings.Name = ResourceStrings.GetString(79061);
		this.btnSettings.Size = new Size(EmbeddedResourceReader.GetIntValue(285), EmbeddedResourceReader.GetIntValue(61));
		this.btnSettings.TabIndex = EmbeddedResourceReader.GetIntValue(1);
		this.btnSettings.Text = ResourceStrings.GetString(79064);
		this.btnSettings.UseVisualStyleBackColor = EmbeddedResourceReader.GetIntValue(1) != 0;
		this.btnSettings.Click += new EventHandler(this.btnSettings_Click);

		this.btnOK.Anchor = (AnchorStyles)EmbeddedResourceReader.GetIntValue(35);
		this.btnOK.DialogResult = (DialogResult)EmbeddedResourceReader.GetIntValue(44);
		this.btnOK.Location = new Point(EmbeddedResourceReader.GetIntValue(217), EmbeddedResourceReader.GetIntValue(25));
		this.btnOK.Name = ResourceStrings.GetString(79040);
		this.btnOK.Size = new Size(EmbeddedResourceReader.GetIntValue(66), EmbeddedResourceReader.GetIntValue(61));
		this.btnOK.TabIndex = EmbeddedResourceReader.GetIntValue(4);
		this.btnOK.Text = ResourceStrings.GetString(79051);
		this.btnOK.UseVisualStyleBackColor = EmbeddedResourceReader.GetIntValue(1) != 0;

		this.btnCancel.Anchor = (AnchorStyles)EmbeddedResourceReader.GetIntValue(35);
		this.btnCancel.DialogResult = (DialogResult)EmbeddedResourceReader.GetIntValue(45);
		this.btnCancel.Location = new Point(EmbeddedResourceReader.GetIntValue(411), EmbeddedResourceReader.GetIntValue(25));
		this.btnCancel.Name = ResourceStrings.GetString(79098);
		this.btnCancel.Size = new Size(EmbeddedResourceReader.GetIntValue(66), EmbeddedResourceReader.GetIntValue(61));
		this.btnCancel.TabIndex = EmbeddedResourceReader.GetIntValue(0);
		this.btnCancel.Text = ResourceStrings.GetString(79076);
		this.btnCancel.UseVisualStyleBackColor = EmbeddedResourceReader.GetIntValue(1) != 0;

		this.lblTitle.BackColor = Color.FromArgb(EmbeddedResourceReader.GetIntValue(0), EmbeddedResourceReader.GetIntValue(127), EmbeddedResourceReader.GetIntValue(128));
		this.lblTitle.Dock = (DockStyle)EmbeddedResourceReader.GetIntValue(1);
		this.lblTitle.Font = new Font(ResourceStrings.GetString(79127), EmbeddedResourceReader.GetFloatValue(9), (FontStyle)EmbeddedResourceReader.GetIntValue(0), (GraphicsUnit)EmbeddedResourceReader.GetIntValue(8), (byte)EmbeddedResourceReader.GetIntValue(60));
		this.lblTitle.ForeColor = Color.White;
		this.lblTitle.Location = new Point(EmbeddedResourceReader.GetIntValue(0), EmbeddedResourceReader.GetIntValue(0));
		this.lblTitle.Name = ResourceStrings.GetString(79104);
		this.lblTitle.Size = new Size(EmbeddedResourceReader.GetIntValue(332), EmbeddedResourceReader.GetIntValue(293));
		this.lblTitle.TabIndex = EmbeddedResourceReader.GetIntValue(4);
		this.lblTitle.Text = ResourceStrings.GetString(79113);
		this.lblTitle.TextAlign = (ContentAlignment)EmbeddedResourceReader.GetIntValue(43);
		this.lblTitle.MouseDown += new MouseEventHandler(this.lblTitle_MouseDown);

		this.ColWarning.AutoSizeMode = (DataGridViewAutoSizeColumnMode)EmbeddedResourceReader.GetIntValue(44);
		this.ColWarning.HeaderText = ResourceStrings.GetString(79253);
		this.ColWarning.Name = ResourceStrings.GetString(79232);
		this.ColWarning.ReadOnly = EmbeddedResourceReader.GetIntValue(1) != 0;
		this.ColWarning.Width = EmbeddedResourceReader.GetIntValue(427);

		this.ColStatement.AutoSizeMode = (DataGridViewAutoSizeColumnMode)EmbeddedResourceReader.GetIntValue(1);
		statementStyle.Font = new Font(ResourceStrings.GetString(79127), EmbeddedResourceReader.GetFloatValue(6));
		statementStyle.WrapMode = (DataGridViewTriState)EmbeddedResourceReader.GetIntValue(1);
		this.ColStatement.DefaultCellStyle = statementStyle;
		this.ColStatement.HeaderText = ResourceStrings.GetString(79280);
		this.ColStatement.Name = ResourceStrings.GetString(79266);
		this.ColStatement.ReadOnly = EmbeddedResourceReader.GetIntValue(1) != 0;
		this.ColStatement.Width = EmbeddedResourceReader.GetIntValue(585);

		this.ColLocation.AutoSizeMode = (DataGridViewAutoSizeColumnMode)EmbeddedResourceReader.GetIntValue(44);
		this.ColLocation.HeaderText = ResourceStrings.GetString(79314);
		this.ColLocation.Name = ResourceStrings.GetString(79323);
		this.ColLocation.ReadOnly = EmbeddedResourceReader.GetIntValue(1) != 0;
		this.ColLocation.Width = EmbeddedResourceReader.GetIntValue(153);

		this.AutoScaleDimensions = new SizeF(EmbeddedResourceReader.GetFloatValue(7), EmbeddedResourceReader.GetFloatValue(8));
		this.AutoScaleMode = (AutoScaleMode)EmbeddedResourceReader.GetIntValue(1);
		this.CancelButton = this.btnCancel;
		this.ClientSize = new Size(EmbeddedResourceReader.GetIntValue(360), EmbeddedResourceReader.GetIntValue(279));
		this.Controls.Add(this.pnlMain);
		this.FormBorderStyle = (FormBorderStyle)EmbeddedResourceReader.GetIntValue(0);
		this.KeyPreview = EmbeddedResourceReader.GetIntValue(1) != 0;
		this.MaximizeBox = EmbeddedResourceReader.GetIntValue(0) != 0;
		this.MinimizeBox = EmbeddedResourceReader.GetIntValue(0) != 0;
		this.Name = ResourceStrings.GetString(79311);
		this.ShowIcon = EmbeddedResourceReader.GetIntValue(0) != 0;
		this.StartPosition = (FormStartPosition)EmbeddedResourceReader.GetIntValue(1);
		this.Text = ResourceStrings.GetString(79328);
		this.KeyDown += new KeyEventHandler(this.HarmfulStatementsDialog_KeyDown);
		this.pnlMain.ResumeLayout(EmbeddedResourceReader.GetIntValue(0) != 0);
		((ISupportInitialize)this.dgvT).EndInit();
		this.pnlMsg.ResumeLayout(EmbeddedResourceReader.GetIntValue(0) != 0);
		this.pnlB.ResumeLayout(EmbeddedResourceReader.GetIntValue(0) != 0);
		this.pnlB.PerformLayout();
		this.ResumeLayout(EmbeddedResourceReader.GetIntValue(0) != 0);
	}
}

/// <summary>The check before a run: harmful statements in the script or selection are listed for the user to confirm.</summary>
internal sealed class HarmfulStatementCheck
{
	/// <summary>
	/// True when the run is to stop: the text to run, on a server the check is on for, holds
	/// harmful statements and the warning dialog was not confirmed with OK.
	/// </summary>
	internal bool ShouldCancel()
	{
		EdPlusSettings settings = EdPlusSettings.Default();
		EnvDTE.TextDocument document = ActiveDocumentLocator.GetTextDocument(ShellServices.Dte.ActiveWindow);
		UIConnectionInfo connection = AddinHost.Current.Connection.CurrentConnectionInfo;
		// Without a document, or when the server filter turns the check off, the run goes ahead
		// unchecked.
		if (document == null || !ChecksServer(connection == null ? "" : connection.ServerName))
			return false;

		EnvDTE.TextSelection selection = document.Selection;
		// A selection is checked only when CheckHarmWhenSelectedTextOnly is set; with an empty
		// selection the whole document is checked.
		if (!selection.IsEmpty && !settings.CheckHarmWhenSelectedTextOnly)
			return false;

		string text = selection.IsEmpty ? document.StartPoint.CreateEditPoint().GetText(document.EndPoint) : selection.Text;
		// Text longer than MaxLinesToAllow skips the check entirely. The count splits on '\n', so
		// with a limit of 1000, 1001 lines run unchecked, and a trailing newline counts as one
		// extra line.
		if (text.Split('\n').Length > settings.MaxLinesToAllow)
			return false;

		IList<ParseError> errors;
		TSqlFragment script = new TSql160Parser(true).Parse(new StringReader(text), out errors);
		if (script == null)
			return false;

		// Lines of a selection count from its first line in the editor.
		TransactionSafetyVisitor visitor = new TransactionSafetyVisitor(selection.TopPoint.LineCharOffset, selection.IsEmpty ? 0 : selection.TopPoint.Line - 1);
		script.Accept(visitor);
		List<StatementWarning> issues = visitor.CollectIssues();
		if (issues.Count == 0)
			return false;

		// The message shows "server / database". Any dialog result other than OK cancels the run.
		string message = connection == null ? "" : connection.ServerName + " / " + UIConnectionInfoUtil.GetDatabaseName(connection);
		using (HarmfulStatementsDialog dialog = new HarmfulStatementsDialog(issues, ShellServices.QueryEditor.EditorControl, message))
			return dialog.ShowDialog(ActiveDocumentLocator.MainWindow) != DialogResult.OK;
	}

	/// <summary>
	/// Whether the check runs on the server: the first entry of the server filter that names it
	/// (as a regex where that entry says so) decides; with none, it runs.
	/// </summary>
	private static bool ChecksServer(string server)
	{
		// The three setting lists are parallel and indexed by i. For entries "prod.*" (regex, run)
		// then "PROD01" (plain, don't run), server PROD01 matches the first entry, so the check
		// runs. Regex.IsMatch is unanchored, so "prod" also matches "myprod01".
		EdPlusSettings settings = EdPlusSettings.Default();
		for (int i = 0; i < settings.HarmfulCheckServerName.Count; i++)
		{
			string name = settings.HarmfulCheckServerName[i];
			if (Convert.ToBoolean(settings.HarmfulCheckIsServerNameRegex[i]) ? Regex.IsMatch(server, name, RegexOptions.IgnoreCase) : string.Equals(server, name, StringComparison.OrdinalIgnoreCase))
				return Convert.ToBoolean(settings.HarmfulCheckRun[i]);
		}
		return true;
	}
}
