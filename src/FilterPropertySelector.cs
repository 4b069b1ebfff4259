/*
 * Builds a popup selector with one radio button per FilterPropertyCatalog entry and pre-checks the
 * entry at the configured default index. When the user picks an option, the control reports it to
 * subscribers through a combined delegate and then hides itself. The selected text is kept in a
 * field that callers read with GetSelectedText. The arrow button switches between the designed
 * height and a height tall enough for every option, and turns its arrow image upside down each
 * time. The close picture and a click on the control's own surface also hide it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SSMSToolsPackFeatures.Properties;
using SSMSToolsPackFeatures.SqlEPA;

#region Class FilterPropertySelector

internal sealed class FilterPropertySelector : UserControl
{
    internal FilterPropertySelector()
    {
        // InitializeComponent must run before InitializeFilterOptionButtons, which registers
        // tooltips on toolTip; it also sets the 150-pixel height saved in normalHeight.
        InitializeComponent();

        isCollapsed = true;

        location = new Point(4, 3);

        closeButton.Image = Resources.GetCloseImage();

        normalHeight = this.Height;

        InitializeFilterOptionButtons();
    }

    #region Private Members

    private EventHandler<FilterChangedEventArgs>
        selectedPropertyChangedEventHandler;
    private string selectedProperty = null;

    /// <summary>
    /// Next free slot for an option; after n options its Y is 3 + 20n, which ToggleExpanded uses to
    /// size the expanded control.
    /// </summary>
    private Point location;
    private int normalHeight;

    private bool isCollapsed;

    private IContainer components;
    private Button updownButton;
    private ToolTip toolTip;
    private PictureBox closeButton;
    #endregion

    #region Public Methods

    internal void AddSelectionChangedHandler(EventHandler<FilterChangedEventArgs>
        handler)
    {
        selectedPropertyChangedEventHandler =
            (EventHandler<FilterChangedEventArgs>) Delegate.Combine
                (selectedPropertyChangedEventHandler, handler);
    }

    internal void RemoveSelectionChangedHandler(EventHandler<FilterChangedEventArgs>
        handler)
    {
        // Delegate.Remove tolerates a null list, so this check only skips the call when nothing is
        // subscribed.
        if (selectedPropertyChangedEventHandler != null)
        {
            selectedPropertyChangedEventHandler =
                (EventHandler<FilterChangedEventArgs>) Delegate.Remove
                    (selectedPropertyChangedEventHandler, handler);
        }
    }

    internal string GetSelectedText()
    {
        return selectedProperty;
    }

    #endregion

    #region Private Methods

    private void SetSelectedProperty(string property)
    {
        selectedProperty = property;
    }

    private void radioButton_CheckedChanged(object sender, EventArgs e)
    {
        RadioButton thisButton = sender as RadioButton;

        // CheckedChanged also fires for the button being unchecked, so only the newly checked one
        // is acted on; without a subscriber nothing is recorded or hidden.
        if (selectedPropertyChangedEventHandler != null && thisButton.Checked == true)
        {
            SetSelectedProperty(thisButton.Text);

            selectedPropertyChangedEventHandler(this,
                                                new FilterChangedEventArgs(
                                                    GetSelectedText(), 1));

            this.Hide();
        }
    }

    private void InitializeFilterOptionButtons()
    {
        RadioButton thisButton;

        for (int i = 0; i < FilterPropertyCatalog.Entries.Count; i++)
        {
            FilterProperty property =
                FilterPropertyCatalog.Entries[i];

            thisButton = new RadioButton();

            thisButton.Name = "FilterComparisonOperator" + i.ToString();
            thisButton.Text = property.GetPattern();

            toolTip.SetToolTip(thisButton, property.GetNote());

            this.Controls.Add(thisButton);

            thisButton.Location = location;

            // Checked is set before CheckedChanged is subscribed below, so the default selection
            // raises no event during construction.
            if (i == (EPACustomSettings.GetDefault().DefaultOperatorComparisonPropertyIndex))
            {
                thisButton.Checked = true;

                SetSelectedProperty(thisButton.Text);
            }

            // Keeps options behind the arrow and close controls that share the same surface.
            thisButton.SendToBack();

            location.Y += 20;

            thisButton.AutoSize = true;

            thisButton.CheckedChanged += radioButton_CheckedChanged;
            thisButton.MouseEnter += HighlightOption;
            thisButton.MouseLeave += ClearOptionHighlight;
        }
    }

    private void ClearOptionHighlight(object sender, EventArgs e)
    {
        (sender as RadioButton).BackColor = Color.White;
    }

    private void HighlightOption(object sender, EventArgs e)
    {
        (sender as RadioButton).BackColor = Color.Wheat;
    }

    private void closeButton_Click(object sender, EventArgs e)
    {
        this.Hide();
    }

    private void HideOnClick(object sender, MouseEventArgs e)
    {
        this.Hide();
    }

    private void ToggleExpanded(object sender, EventArgs e)
    {
        if (isCollapsed)
        {
            // While collapsed, Height equals normalHeight, so this yields location.Y + 14: room
            // for every option plus the 14-pixel arrow button anchored to the bottom. For example,
            // 10 options give Y 203 and a height of 217.
            this.Height += (location.Y + 14 - normalHeight);
        }
        else
        {
            this.Height = normalHeight;
        }

        isCollapsed = isCollapsed == true ? false : true;

        Image previous = updownButton.Image;
        updownButton.Image = FlipImage(previous as Bitmap);
        // FlipImage returns a new bitmap on each toggle, so the replaced one is disposed here.
        previous.Dispose();
    }

    private Bitmap FlipImage(Bitmap srcBitmap)
    {
        Bitmap rotatedImage = new Bitmap(srcBitmap.Width, srcBitmap.Height);

        Graphics g = Graphics.FromImage(rotatedImage);

        // Translating to the centre, rotating 180 degrees and translating back turns the image
        // upside down at the same size.
        g.TranslateTransform(srcBitmap.Width / 2f, srcBitmap.Height / 2f);

        g.RotateTransform(180);

        g.TranslateTransform(-(float) srcBitmap.Width / 2, -(float) srcBitmap.Height / 2);

        g.DrawImage(srcBitmap, new Point(0, 0));
        g.Dispose();

        return rotatedImage;
    }

    private void mouseEntersButton(object sender, EventArgs e)
    {
        closeButton.Image = Resources.GetCloseHoverImage();
    }

    private void mouseLeavesButton(object sender, EventArgs e)
    {
        closeButton.Image = Resources.GetCloseImage();
    }
    #endregion

    /// <summary>
    /// components owns the tooltip, so disposing it releases the tooltip along with the control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        this.toolTip = new ToolTip(this.components);
        this.closeButton = new PictureBox();
        this.updownButton = new Button();
        ((ISupportInitialize) this.closeButton).BeginInit();
        this.SuspendLayout();

        this.toolTip.AutoPopDelay = 5000;
        this.toolTip.InitialDelay = 500;
        this.toolTip.ReshowDelay = 100;

        this.updownButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.updownButton.BackColor = Color.White;
        this.updownButton.FlatAppearance.BorderSize = 0;
        this.updownButton.FlatStyle = FlatStyle.Flat;
        this.updownButton.Image = Resources.GetArrowImage();
        this.updownButton.Location = new Point(-1, 134);
        this.updownButton.Name = "updownButton";
        this.updownButton.Size = new Size(200, 14);
        this.updownButton.TabIndex = 0;
        this.updownButton.TabStop = false;
        this.updownButton.TextAlign = ContentAlignment.MiddleCenter;
        this.updownButton.UseVisualStyleBackColor = false;
        this.updownButton.Click += new EventHandler(this.ToggleExpanded);

        this.closeButton.Location = new Point(182, 1);
        this.closeButton.Name = "closeButton";
        this.closeButton.Size = new Size(16, 16);
        this.closeButton.TabIndex = 1;
        this.closeButton.TabStop = false;
        this.closeButton.Click += new EventHandler(this.closeButton_Click);
        this.closeButton.MouseEnter += new EventHandler(this.mouseEntersButton);
        this.closeButton.MouseLeave += new EventHandler(this.mouseLeavesButton);

        this.AutoScaleMode = AutoScaleMode.None;
        this.BackColor = Color.White;
        this.BorderStyle = BorderStyle.FixedSingle;
        this.Controls.Add(this.updownButton);
        this.Controls.Add(this.closeButton);
        this.DoubleBuffered = true;
        this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
        this.Name = "PageSelectorControl";
        this.Size = new Size(200, 150);
        this.MouseClick += new MouseEventHandler(this.HideOnClick);
        ((ISupportInitialize) this.closeButton).EndInit();
        this.ResumeLayout(false);
    }
}

#endregion
