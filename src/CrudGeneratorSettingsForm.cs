using System.Windows.Forms;
using SSMSToolsPackFeatures.CrudGenerator;

/// <summary>
/// The CRUD generator's template sets: the set in use and, for each of Select, Insert, Update and
/// Delete, the procedure name's prefix and suffix, the template and its options. OK saves them.
/// </summary>
public class CrudGeneratorSettingsForm : PlainDialog
{
    private readonly RecordStore store = CRUDGeneratorSettings.GetInstance().LoadTemplateSets();
    private readonly ComboBox setsComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
    private readonly Part select = new Part("Select", "All rows when the key is null");
    private readonly Part insert = new Part("Insert", "Return the row");
    private readonly Part update = new Part("Update", "Return the row");
    private readonly Part delete = new Part("Delete", null);
    private TemplateSet current;

    public CrudGeneratorSettingsForm(ReplacementTextsProvider replacementTextsProvider) : base("CRUD Generator")
    {
        Button newButton = new Button { Text = "New set" };
        newButton.Click += (sender, e) =>
        {
            store.Items.Add(new TemplateSet { TemplateName = "Set " + (store.Items.Count + 1) });
            setsComboBox.SelectedIndex = store.Items.Count - 1;
        };
        FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
        top.Controls.AddRange(new Control[] { new Label { Text = "Template set", AutoSize = true }, setsComboBox, newButton });
        TabControl parts = new TabControl { Dock = DockStyle.Fill };
        parts.TabPages.AddRange(new[] { select.Page, insert.Page, update.Page, delete.Page });
        AddControls(parts, top);

        setsComboBox.DisplayMember = "TemplateName";
        setsComboBox.DataSource = store.Items;
        setsComboBox.SelectedIndexChanged += (sender, e) => ShowSet((TemplateSet)setsComboBox.SelectedItem);
        foreach (TemplateSet set in store.Items)
            if (set.TemplateName == CRUDGeneratorSettings.GetInstance().CurrentTemplateSet)
                setsComboBox.SelectedItem = set;
        ShowSet((TemplateSet)setsComboBox.SelectedItem);
    }

    /// <summary>Keeps what the controls hold in the set shown so far, then shows the set.</summary>
    private void ShowSet(TemplateSet set)
    {
        if (current != null)
            KeepSet();
        current = set;
        select.Show(set.Select.Prefix, set.Select.Suffix, set.Select.Template, set.Select.CreateSproc, set.Select.AllDataIfNullInput);
        insert.Show(set.Insert.Prefix, set.Insert.Suffix, set.Insert.Template, set.Insert.CreateSproc, set.Insert.ReturnRow);
        update.Show(set.Update.Prefix, set.Update.Suffix, set.Update.Template, set.Update.CreateSproc, set.Update.ReturnRow);
        delete.Show(set.Delete.Prefix, set.Delete.Suffix, set.Delete.Template, set.Delete.CreateSproc, false);
    }

    private void KeepSet()
    {
        current.Select.LoadFromControls(select.Prefix, select.Suffix, select.Template, select.Option, select.CreateSproc);
        current.Insert.LoadFromControls(insert.Prefix, insert.Suffix, insert.Template, insert.Option, insert.CreateSproc);
        current.Update.LoadFromControls(update.Prefix, update.Suffix, update.Template, update.Option, update.CreateSproc);
        current.Delete.LoadFromControls(delete.Prefix, delete.Suffix, delete.Template, delete.CreateSproc);
    }

    protected override void Save()
    {
        KeepSet();
        CRUDGeneratorSettings.GetInstance().TemplateSets = store.ToXml().ToString();
        CRUDGeneratorSettings.GetInstance().CurrentTemplateSet = current.TemplateName;
        CRUDGeneratorSettings.GetInstance().Save();
    }

    /// <summary>The page of one of the four templates.</summary>
    private class Part
    {
        public readonly TabPage Page;
        public readonly TextBox Prefix = new TextBox();
        public readonly TextBox Suffix = new TextBox();
        public readonly RichTextBox Template = new RichTextBox { Dock = DockStyle.Fill, AcceptsTab = true };
        public readonly CheckBox CreateSproc = new CheckBox { Text = "Create a procedure", AutoSize = true };
        public readonly CheckBox Option;

        public Part(string title, string option)
        {
            Option = new CheckBox { Text = option, AutoSize = true, Visible = option != null };
            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            top.Controls.AddRange(new Control[] { new Label { Text = "Prefix", AutoSize = true }, Prefix, new Label { Text = "Suffix", AutoSize = true }, Suffix, CreateSproc, Option });
            Page = new TabPage(title);
            Page.Controls.Add(Template);
            Page.Controls.Add(top);
        }

        public void Show(string prefix, string suffix, string template, bool createSproc, bool option)
        {
            Prefix.Text = prefix;
            Suffix.Text = suffix;
            Template.Text = template;
            CreateSproc.Checked = createSproc;
            Option.Checked = option;
        }
    }
}
