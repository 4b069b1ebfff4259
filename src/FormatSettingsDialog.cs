using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SSMSToolsPackFeatures.TextFormat;

/// <summary>
/// The formatter's settings: what it does, the warning, its key and the keyword list, one word a
/// line. OK saves them and then runs the action given, which puts the new keywords to use.
/// </summary>
internal sealed class FormatSettingsDialog : Form
{
    private static readonly string[] Options = { "Enabled", "FormatKeywords", "AddSemicolonsToStatements", "FormatDatabaseObjects", "FullyQualifyKeywords", "ShowLongDurationWarning" };
    private static readonly string[] Captions = { "Format T-SQL code", "Upper-case the keywords of the list", "Add semicolons to the statements", "Format the database object names", "Fully qualify the names", "Warn before formatting more than 2000 lines" };

    private readonly Action saved;
    private readonly CheckBox[] options;
    private readonly TextBox shortcut = new TextBox { Location = new Point(110, 168), Width = 150 };
    private readonly TextBox keywords = new TextBox { Location = new Point(290, 30), Size = new Size(180, 160), Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical };

    public FormatSettingsDialog(Action saved)
    {
        this.saved = saved;
        Text = "Format Settings";
        ClientSize = new Size(484, 240);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        StartPosition = FormStartPosition.CenterParent;
        MinimizeBox = false;
        MaximizeBox = false;
        TextFormatSettings settings = TextFormatSettings.GetInstance();
        options = Options.Select((name, i) => new CheckBox { Text = Captions[i], AutoSize = true, Location = new Point(12, 12 + 24 * i), Checked = (bool)settings[name] }).ToArray();
        shortcut.Text = settings.FormatKeywordsShortCut;
        keywords.Text = string.Join(Environment.NewLine, settings.ActiveKeyWords.Cast<string>());
        Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(316, 205) };
        Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(397, 205) };
        ok.Click += OnOkClick;
        Controls.AddRange(options);
        Controls.AddRange(new Control[] { new Label { Text = "Key:", AutoSize = true, Location = new Point(12, 171) }, shortcut, new Label { Text = "Keywords:", AutoSize = true, Location = new Point(290, 12) }, keywords, ok, cancel });
        AcceptButton = ok;
        CancelButton = cancel;
    }

    private void OnOkClick(object sender, EventArgs e)
    {
        TextFormatSettings settings = TextFormatSettings.GetInstance();
        for (int i = 0; i < Options.Length; i++)
            settings[Options[i]] = options[i].Checked;
        settings.FormatKeywordsShortCut = shortcut.Text.Trim();
        StringCollection words = new StringCollection();
        words.AddRange(keywords.Lines.Select(line => line.Trim()).Where(line => line != "").ToArray());
        settings.ActiveKeyWords = words;
        settings.Save();
        saved();
    }
}
