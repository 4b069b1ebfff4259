using System.Windows.Forms;
using SSMSToolsPackFeatures.NewQueryTemplate;

/// <summary>
/// Edits the new-query template: whether new query windows get it, its text, and the caret, which
/// is saved where it stands in the text when OK is pressed.
/// </summary>
public class TemplateDialog : PlainDialog
{
    private readonly CheckBox enabledCheckBox = new CheckBox { Text = "Insert the template into new query windows", Dock = DockStyle.Top, AutoSize = true };
    private readonly TextBox templateTextBox = new TextBox { Multiline = true, AcceptsReturn = true, AcceptsTab = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };

    public TemplateDialog(ReplacementTextsProvider replacementTexts) : base("New Query Template")
    {
        NewQueryTemplateSettings settings = NewQueryTemplateSettings.GetInstance();
        enabledCheckBox.Checked = settings.Enabled;
        templateTextBox.Text = settings.NewQueryTemplate;
        templateTextBox.Select(CaretIndex(settings.NewQueryTemplate, settings.CaretLine, settings.CaretColumn), 0);
        AddControls(templateTextBox, enabledCheckBox);
    }

    protected override void Save()
    {
        NewQueryTemplateSettings settings = NewQueryTemplateSettings.GetInstance();
        string beforeCaret = templateTextBox.Text.Substring(0, templateTextBox.SelectionStart);
        settings.Enabled = enabledCheckBox.Checked;
        settings.NewQueryTemplate = templateTextBox.Text;
        settings.CaretLine = beforeCaret.Split('\n').Length;
        settings.CaretColumn = beforeCaret.Length - beforeCaret.LastIndexOf('\n');
        settings.Save();
    }

    /// <summary>The index in the text of the 1-based line and column, held within the text.</summary>
    private static int CaretIndex(string text, int line, int column)
    {
        int index = 0;
        for (int i = 1; i < line && text.IndexOf('\n', index) >= 0; i++)
            index = text.IndexOf('\n', index) + 1;
        return System.Math.Min(index + System.Math.Max(column - 1, 0), text.Length);
    }
}
