/*
 * Hosts a filter editor with three mode buttons, a read-only or editable text box and a property
 * selector that floats in the parent control. Each button click goes through ApplyButtonMode,
 * which restyles the text box and may raise textChanged with a kind number: 1 for a chosen
 * property, 2 for committed typed text, 3 for the wildcard. The mode field remembers the last
 * button or a text-box exit, and it decides whether the selector toggles and whether typed text is
 * kept.
 */
using SSMSToolsPackFeatures.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

internal sealed class PlanFilterControl : System.Windows.Forms.UserControl
{
    /// <summary>
    /// Lock-free subscribe: if another thread replaced the field between the read and
    /// CompareExchange, the returned value differs from previous and the loop retries on the newer
    /// list.
    /// </summary>
    internal void AddTextChanged(EventHandler<FilterChangedEventArgs> handler)
    {
        EventHandler<FilterChangedEventArgs> current = this.textChanged;
        EventHandler<FilterChangedEventArgs> previous;
        do
        {
            previous = current;
            EventHandler<FilterChangedEventArgs> combined = (EventHandler<FilterChangedEventArgs>)Delegate.Combine(previous, handler);
            current = Interlocked.CompareExchange(ref this.textChanged, combined, previous);
        }
        while (current != previous);
    }

    /// <summary>
    /// Same retry loop as AddTextChanged, using Delegate.Remove; removing a handler that is not
    /// subscribed leaves the list as it was.
    /// </summary>
    internal void RemoveTextChanged(EventHandler<FilterChangedEventArgs> handler)
    {
        EventHandler<FilterChangedEventArgs> current = this.textChanged;
        EventHandler<FilterChangedEventArgs> previous;
        do
        {
            previous = current;
            EventHandler<FilterChangedEventArgs> removed = (EventHandler<FilterChangedEventArgs>)Delegate.Remove(previous, handler);
            current = Interlocked.CompareExchange(ref this.textChanged, removed, previous);
        }
        while (current != previous);
    }

    internal PlanFilterControl()
    {
        this.InitializeComponent();
        // Mode -1 is the initial state, before any button has been clicked; it lets the first
        // ApplyButtonMode call below toggle the property selector.
        this.mode = -1;
        this.toolTip.SetToolTip(this.clearButton, ResourceStrings.GetString(9721));
        this.toolTip.SetToolTip(this.emptyStringButton, ResourceStrings.GetString(9689));
        this.toolTip.SetToolTip(this.wildCardButton, ResourceStrings.GetString(9612));
        this.propertySelector = new FilterPropertySelector();
        // Visible starts true so the first ApplyButtonMode toggle below hides it and returns
        // before any event is raised.
        this.propertySelector.Visible = true;
        this.propertySelector.AddSelectionChangedHandler(new EventHandler<FilterChangedEventArgs>(this.OnPropertySelected));
        this.ApplyButtonMode(this.clearButton);
    }

    internal string GetDisplayText()
    {
        return this.valueLabel.Text;
    }

    /// <summary>
    /// Text longer than three characters is replaced by a fixed resource string, so "abcd" never
    /// appears itself; a null argument throws on Length.
    /// </summary>
    internal void SetDisplayText(string text)
    {
        if (text.Length > 3)
        {
            this.valueLabel.Text = ResourceStrings.GetString(9742);
        }
        else
        {
            this.valueLabel.Text = text;
        }
    }

    internal string GetInputText()
    {
        return this.inputTextBox.Text;
    }

    internal int GetMode()
    {
        return this.mode;
    }

    private void OnPropertySelected(object sender, FilterChangedEventArgs e)
    {
        if (this.textChanged == null)
        {
            return;
        }
        this.inputTextBox.Text = this.propertySelector.GetSelectedText();
        this.textChanged.Invoke(sender, e);
    }

    /// <summary>
    /// The selector can only join the parent once this control has one, so it is added lazily on
    /// the first click after parenting. Mode is set after ApplyButtonMode because that method reads
    /// the previous mode.
    /// </summary>
    private void ClearButton_Click(object sender, EventArgs e)
    {
        if (this.Parent != null && this.propertySelector.Parent == null)
        {
            this.Parent.Controls.Add(this.propertySelector);
        }
        this.ApplyButtonMode(sender as Button);
        this.mode = 0;
    }

    private void EmptyStringButton_Click(object sender, EventArgs e)
    {
        this.ApplyButtonMode(sender as Button);
        this.mode = 1;
    }

    private void WildCardButton_Click(object sender, EventArgs e)
    {
        this.ApplyButtonMode(sender as Button);
        this.mode = 2;
    }

    /// <summary>
    /// The text box is made read-only first; only the empty-string branch makes it editable again.
    /// </summary>
    private void ApplyButtonMode(Button button)
    {
        this.inputTextBox.ReadOnly = true;
        if (button == this.clearButton)
        {
            this.inputTextBox.Text = this.propertySelector.GetSelectedText();
            this.inputTextBox.BackColor = Color.White;
            this.inputTextBox.BackColor = Color.DarkGreen;
            // A mode above zero means another button or the text box was last active, so the
            // selector is not toggled and the current selection is only sent again.
            if (this.mode <= 0)
            {
                this.propertySelector.Visible = !this.propertySelector.Visible;
                if (!this.propertySelector.Visible)
                {
                    return;
                }
                this.propertySelector.BringToFront();
                // The selector sits in this control's parent, so the button's place in the button
                // panel is shifted by the panel's and this control's own places.
                this.propertySelector.Location = new Point(this.Left + this.buttonPanel.Left + button.Right + EmbeddedResourceReader.GetIntValue(47), this.Top + this.buttonPanel.Top + button.Bottom - button.Height / 2 + 2);
                this.propertySelector.Focus();
            }
            this.OnPropertySelected(this.propertySelector, new FilterChangedEventArgs(this.propertySelector.GetSelectedText(), 1));
        }
        else if (button == this.emptyStringButton)
        {
            this.propertySelector.Visible = false;
            this.inputTextBox.BackColor = Color.RoyalBlue;
            this.inputTextBox.ForeColor = Color.White;
            this.inputTextBox.ReadOnly = false;
            // Modes 1 and 3 mean the user was already editing, so the text is committed again
            // instead of being wiped.
            if (this.mode == 1 || this.mode == 3)
            {
                this.HighlightInput(this.inputTextBox);
            }
            else
            {
                this.inputTextBox.Text = "";
            }
            this.inputTextBox.Focus();
        }
        else if (button == this.wildCardButton)
        {
            this.inputTextBox.ForeColor = Color.White;
            this.inputTextBox.BackColor = Color.DarkRed;
            this.inputTextBox.Text = ResourceStrings.GetString(9738);
            this.inputTextBox.Font = new Font(this.inputTextBox.Font, FontStyle.Regular);
            this.propertySelector.Visible = false;
            if (this.textChanged != null)
            {
                this.textChanged.Invoke(this, new FilterChangedEventArgs(ResourceStrings.GetString(9762), 3));
            }
        }
    }

    /// <summary>
    /// Enter commits the text; any other key sets the font back to regular, marking the text as not
    /// yet committed.
    /// </summary>
    private void InputTextBox_KeyUp(object sender, KeyEventArgs e)
    {
        TextBox textBox = sender as TextBox;
        if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
        {
            this.HighlightInput(textBox);
        }
        else
        {
            textBox.Font = new Font(textBox.Font.FontFamily, textBox.Font.Size, FontStyle.Regular);
        }
    }

    /// <summary>
    /// Empty text is neither bolded nor raised. The caret moves to the end with no selection, so
    /// further typing appends.
    /// </summary>
    private void HighlightInput(TextBox textBox)
    {
        if (textBox.Text.Length > 0)
        {
            textBox.Font = new Font(textBox.Font.FontFamily, textBox.Font.Size, FontStyle.Bold);
            textBox.SelectionLength = 0;
            textBox.SelectionStart = textBox.Text.Length;
            if (this.textChanged != null)
            {
                this.textChanged.Invoke(this, new FilterChangedEventArgs(textBox.Text, 2));
            }
        }
    }

    /// <summary>
    /// Mode 3 makes the next empty-string click keep and re-commit the typed text.
    /// </summary>
    private void InputTextBox_Leave(object sender, EventArgs e)
    {
        this.mode = 3;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        // The selector is no child of this control (it is added to the parent), so it goes here.
        if (disposing)
        {
            this.propertySelector.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the child controls, with sizes, fonts and texts read from resource tables. Layout is
    /// suspended during setup and resumed once at the end.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        this.toolTip = new ToolTip(this.components);
        this.topBorderPanel = new Panel();
        this.inputTextBox = new TextBox();
        this.buttonPanel = new FlowLayoutPanel();
        this.clearButton = new Button();
        this.emptyStringButton = new Button();
        this.wildCardButton = new Button();
        this.bottomBorderPanel = new Panel();
        this.hintLabel = new Label();
        this.valueLabel = new Label();
        this.headerLabel = new Label();
        this.buttonPanel.SuspendLayout();
        this.SuspendLayout();
        this.toolTip.AutoPopDelay = EmbeddedResourceReader.GetIntValue(340);
        this.toolTip.InitialDelay = EmbeddedResourceReader.GetIntValue(66);
        this.toolTip.ReshowDelay = EmbeddedResourceReader.GetIntValue(66);
        this.topBorderPanel.BackColor = Color.Black;
        this.topBorderPanel.Dock = DockStyle.Top;
        this.topBorderPanel.Location = new Point(0, 0);
        this.topBorderPanel.Name = ResourceStrings.GetString(9815);
        this.topBorderPanel.Size = new Size(EmbeddedResourceReader.GetIntValue(345), 1);
        this.topBorderPanel.TabIndex = 3;
        this.inputTextBox.AutoCompleteMode = AutoCompleteMode.Suggest;
        this.inputTextBox.AutoCompleteSource = (AutoCompleteSource)EmbeddedResourceReader.GetIntValue(7);
        this.inputTextBox.BackColor = Color.Gainsboro;
        this.inputTextBox.BorderStyle = BorderStyle.FixedSingle;
        this.inputTextBox.Font = new Font(ResourceStrings.GetString(9822), EmbeddedResourceReader.GetFloatValue(13), FontStyle.Bold, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        this.inputTextBox.ForeColor = Color.White;
        this.inputTextBox.Location = new Point(EmbeddedResourceReader.GetIntValue(41), EmbeddedResourceReader.GetIntValue(25));
        this.inputTextBox.Name = ResourceStrings.GetString(9803);
        this.inputTextBox.Size = new Size(EmbeddedResourceReader.GetIntValue(346), EmbeddedResourceReader.GetIntValue(231));
        this.inputTextBox.TabIndex = EmbeddedResourceReader.GetIntValue(7);
        this.inputTextBox.TextAlign = HorizontalAlignment.Center;
        this.inputTextBox.KeyUp += new KeyEventHandler(this.InputTextBox_KeyUp);
        this.inputTextBox.Leave += new EventHandler(this.InputTextBox_Leave);
        this.buttonPanel.Controls.Add(this.clearButton);
        this.buttonPanel.Controls.Add(this.emptyStringButton);
        this.buttonPanel.Controls.Add(this.wildCardButton);
        this.buttonPanel.Location = new Point(13, 0);
        this.buttonPanel.Margin = new Padding(0);
        this.buttonPanel.Name = ResourceStrings.GetString(9831);
        this.buttonPanel.Size = new Size(EmbeddedResourceReader.GetIntValue(97), EmbeddedResourceReader.GetIntValue(186));
        this.buttonPanel.TabIndex = EmbeddedResourceReader.GetIntValue(45);
        this.clearButton.BackColor = Color.White;
        this.clearButton.Image = Resources.GetClearImage();
        this.clearButton.Location = new Point(3, 3);
        this.clearButton.Margin = new Padding(3, 3, EmbeddedResourceReader.GetIntValue(35), 3);
        this.clearButton.Name = ResourceStrings.GetString(9876);
        this.clearButton.Size = new Size(EmbeddedResourceReader.GetIntValue(61), EmbeddedResourceReader.GetIntValue(61));
        this.clearButton.TabIndex = 1;
        this.clearButton.UseVisualStyleBackColor = false;
        this.clearButton.Click += new EventHandler(this.ClearButton_Click);
        this.emptyStringButton.BackColor = Color.White;
        this.emptyStringButton.Image = Resources.GetEmptyStringImage();
        this.emptyStringButton.Location = new Point(EmbeddedResourceReader.GetIntValue(218), 3);
        this.emptyStringButton.Margin = new Padding(3, 3, EmbeddedResourceReader.GetIntValue(35), 3);
        this.emptyStringButton.Name = ResourceStrings.GetString(9857);
        this.emptyStringButton.Size = new Size(EmbeddedResourceReader.GetIntValue(61), EmbeddedResourceReader.GetIntValue(61));
        this.emptyStringButton.TabIndex = 2;
        this.emptyStringButton.UseVisualStyleBackColor = false;
        this.emptyStringButton.Click += new EventHandler(this.EmptyStringButton_Click);
        this.wildCardButton.BackColor = Color.White;
        this.wildCardButton.Image = Resources.GetWildcardImage();
        this.wildCardButton.Location = new Point(EmbeddedResourceReader.GetIntValue(196), 3);
        this.wildCardButton.Margin = new Padding(3, 3, EmbeddedResourceReader.GetIntValue(35), 3);
        this.wildCardButton.Name = ResourceStrings.GetString(9911);
        this.wildCardButton.Size = new Size(EmbeddedResourceReader.GetIntValue(61), EmbeddedResourceReader.GetIntValue(61));
        this.wildCardButton.TabIndex = 3;
        this.wildCardButton.UseVisualStyleBackColor = false;
        this.wildCardButton.Click += new EventHandler(this.WildCardButton_Click);
        this.bottomBorderPanel.BackColor = Color.Black;
        this.bottomBorderPanel.Dock = DockStyle.Bottom;
        this.bottomBorderPanel.Location = new Point(0, EmbeddedResourceReader.GetIntValue(186));
        this.bottomBorderPanel.Name = ResourceStrings.GetString(9890);
        this.bottomBorderPanel.Size = new Size(EmbeddedResourceReader.GetIntValue(345), 1);
        this.bottomBorderPanel.TabIndex = EmbeddedResourceReader.GetIntValue(7);
        this.hintLabel.AutoSize = true;
        this.hintLabel.Font = new Font(ResourceStrings.GetString(9822), EmbeddedResourceReader.GetFloatValue(6), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        this.hintLabel.Location = new Point(EmbeddedResourceReader.GetIntValue(347), EmbeddedResourceReader.GetIntValue(47));
        this.hintLabel.Name = ResourceStrings.GetString(9901);
        this.hintLabel.Size = new Size(EmbeddedResourceReader.GetIntValue(234), EmbeddedResourceReader.GetIntValue(31));
        this.hintLabel.TabIndex = EmbeddedResourceReader.GetIntValue(35);
        this.hintLabel.Text = ResourceStrings.GetString(9940);
        this.valueLabel.BackColor = Color.LightYellow;
        this.valueLabel.BorderStyle = BorderStyle.FixedSingle;
        this.valueLabel.FlatStyle = FlatStyle.Flat;
        this.valueLabel.Font = new Font(ResourceStrings.GetString(9947), EmbeddedResourceReader.GetFloatValue(13), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        this.valueLabel.Location = new Point(EmbeddedResourceReader.GetIntValue(24), EmbeddedResourceReader.GetIntValue(25));
        this.valueLabel.Name = ResourceStrings.GetString(9935);
        this.valueLabel.Size = new Size(EmbeddedResourceReader.GetIntValue(100), EmbeddedResourceReader.GetIntValue(231));
        this.valueLabel.TabIndex = EmbeddedResourceReader.GetIntValue(80);
        this.valueLabel.Text = ResourceStrings.GetString(9980);
        this.valueLabel.TextAlign = (ContentAlignment)EmbeddedResourceReader.GetIntValue(43);
        this.headerLabel.Font = new Font(ResourceStrings.GetString(9822), EmbeddedResourceReader.GetFloatValue(18), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        this.headerLabel.Location = new Point(EmbeddedResourceReader.GetIntValue(274), 2);
        this.headerLabel.Name = ResourceStrings.GetString(9976);
        this.headerLabel.Size = new Size(EmbeddedResourceReader.GetIntValue(135), EmbeddedResourceReader.GetIntValue(43));
        this.headerLabel.TabIndex = EmbeddedResourceReader.GetIntValue(47);
        this.headerLabel.Text = ResourceStrings.GetString(9955);
        this.headerLabel.TextAlign = (ContentAlignment)EmbeddedResourceReader.GetIntValue(30);
        this.AutoScaleMode = AutoScaleMode.None;
        this.BackColor = Color.Gainsboro;
        this.Controls.Add(this.valueLabel);
        this.Controls.Add(this.bottomBorderPanel);
        this.Controls.Add(this.topBorderPanel);
        this.Controls.Add(this.buttonPanel);
        this.Controls.Add(this.inputTextBox);
        this.Controls.Add(this.headerLabel);
        this.Controls.Add(this.hintLabel);
        this.Name = ResourceStrings.GetString(10019);
        this.Size = new Size(EmbeddedResourceReader.GetIntValue(345), EmbeddedResourceReader.GetIntValue(107));
        this.buttonPanel.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// Subscribers are changed only through AddTextChanged and RemoveTextChanged.
    /// </summary>
    private EventHandler<FilterChangedEventArgs> textChanged;

    /// <summary>
    /// Shown in this control's parent rather than inside it, so it is positioned and disposed by
    /// hand.
    /// </summary>
    private FilterPropertySelector propertySelector;

    /// <summary>
    /// -1 before any click, 0 clear, 1 empty string, 2 wildcard, 3 after leaving the text box.
    /// </summary>
    private int mode;

    private IContainer components;

    private ToolTip toolTip;

    private Panel topBorderPanel;

    private Button clearButton;

    private Button emptyStringButton;

    private Button wildCardButton;

    private TextBox inputTextBox;

    private FlowLayoutPanel buttonPanel;

    private Panel bottomBorderPanel;

    private Label hintLabel;

    private Label valueLabel;

    private Label headerLabel;
}
