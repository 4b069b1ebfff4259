using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System;
using PostSharp.Aspects;

/// <summary>
/// A click on the tile, its image or its hint label raises the selection event; a double-click on
/// any of them raises the activation event.
/// </summary>
internal sealed class PagePreviewControl : UserControl
{
    #region ctor

    public PagePreviewControl(int leftOffset)
    {
        InitializeComponent();
        SetInitialState(leftOffset);
    }

    #endregion ctor

    #region eventHandlers

    // Attach sink to event.
    public void AddSelectedHandler(EventHandler value)
    {
        OnSelected += value;
    }

    // Detach sink from event.
    public void RemoveSelectedHandler(EventHandler value)
    {
        OnSelected -= value;
    }

    // Attach sink to event.
    public void AddActivatedHandler(EventHandler value)
    {
        OnActivated += value;
    }

    // Detach sink from event.
    public void RemoveActivatedHandler(EventHandler value)
    {
        OnActivated -= value;
    }

    #endregion eventHandlers

    #region api

    /// <summary>
    /// The page index is the leftOffset given to the constructor; no setter exists, so it is fixed
    /// for the life of the tile.
    /// </summary>
    public int GetPageIndex()
    {
        return _LeftOffset;
    }

    public void SetImage(Bitmap val)
    {
        // A null image shows the hint label but leaves any earlier BackgroundImage in place, so
        // the old image stays visible behind the hint.
        if (val == null)
        {
            lblAdornment.Visible = true;
            return;
        }

        lblAdornment.Visible = false;
        picPop.BackgroundImageLayout = ImageLayout.Center;

        // The bitmap is held, not copied, and Dispose never disposes it; the caller keeps
        // ownership and must not dispose it while the tile shows it.
        picPop.BackgroundImage = val;
    }

    public bool IsHeaderVisible()
    {
        return panelTop.Visible;
    }

    public void SetHeaderVisible(bool val)
    {
        panelTop.Visible = val;
    }

    public string GetTitle()
    {
        return _Text;
    }

    /// <summary>
    /// The title is only stored and is never drawn on the tile.
    /// </summary>
    public void SetTitle(string val)
    {
        _Text = val;
    }

    public void HideFooter()
    {
        panelDown.Visible = false;
    }

    public void ShowFooter()
    {
        panelDown.Visible = true;
    }

    public bool IsFooterVisible()
    {
        return panelDown.Visible;
    }

    #endregion api

    #region fields

    /// <summary>
    /// These are plain delegate fields, not events, so handlers can only be attached or detached
    /// through the Add and Remove methods.
    /// </summary>
    private EventHandler OnSelected;
    private EventHandler OnActivated;

    private int _LeftOffset = 0;
    private string _Text = "";

    private IContainer components = null;
    private Label lblAdornment;
    private Panel panelTop;
    private PictureBox picPop;
    private Panel panelDown;

    #endregion fields

    #region privateMethods

    private void SetInitialState(int leftOffset)
    {
        _LeftOffset = leftOffset;
    }

    private void picMain_Click(object sender, System.EventArgs e)
    {
        // Copying the delegate to a local means a handler removed on another thread between the
        // null check and the call cannot cause a NullReferenceException.
        EventHandler handler = OnSelected;
        if (handler != null)
            handler(this, e);
    }

    private void PagePreviewControl_Click(object sender, System.EventArgs e)
    {
        EventHandler handler = OnSelected;
        if (handler != null)
            handler(this, e);
    }

    private void label1_Click(object sender, System.EventArgs e)
    {
        EventHandler handler = OnSelected;
        if (handler != null)
            handler(this, e);
    }

    private void label1_DoubleClick(object sender, System.EventArgs e)
    {
        EventHandler handler = OnActivated;
        if (handler != null)
            handler(this, e);
    }

    private void PagePreviewControl_DoubleClick(object sender, System.EventArgs e)
    {
        EventHandler handler = OnActivated;
        if (handler != null)
            handler(this, e);
    }

    private void picMain_DoubleClick(object sender, System.EventArgs e)
    {
        EventHandler handler = OnActivated;
        if (handler != null)
            handler(this, e);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion privateMethods

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.lblAdornment = new System.Windows.Forms.Label();
        this.panelTop = new System.Windows.Forms.Panel();
        this.picPop = new System.Windows.Forms.PictureBox();
        this.panelDown = new System.Windows.Forms.Panel();
        ((System.ComponentModel.ISupportInitialize)(this.picPop)).BeginInit();
        this.SuspendLayout();
        //
        // lblAdornment
        //
        this.lblAdornment.BackColor = System.Drawing.Color.White;
        this.lblAdornment.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblAdornment.ForeColor = System.Drawing.Color.DarkRed;
        this.lblAdornment.Location = new System.Drawing.Point(52, 52);
        this.lblAdornment.Name = "lblAdornment";
        this.lblAdornment.Size = new System.Drawing.Size(105, 105);
        this.lblAdornment.TabIndex = 44;
        this.lblAdornment.Text = "(please set pop image through the set menu)";
        this.lblAdornment.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.lblAdornment.Visible = false;
        this.lblAdornment.Click += new System.EventHandler(this.label1_Click);
        this.lblAdornment.DoubleClick += new System.EventHandler(this.label1_DoubleClick);
        //
        // panelTop
        //
        this.panelTop.BackColor = System.Drawing.Color.DarkRed;
        this.panelTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panelTop.Location = new System.Drawing.Point(178, 33);
        this.panelTop.Name = "panelTop";
        this.panelTop.Size = new System.Drawing.Size(45, 22);
        this.panelTop.TabIndex = 7;
        this.panelTop.Visible = false;
        //
        // picPop
        //
        this.picPop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)));
        this.picPop.BackColor = System.Drawing.SystemColors.Window;
        this.picPop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.picPop.Location = new System.Drawing.Point(33, 33);
        this.picPop.Name = "picPop";
        this.picPop.Size = new System.Drawing.Size(77, 77);
        this.picPop.TabIndex = 25;
        this.picPop.TabStop = false;
        this.picPop.Click += new System.EventHandler(this.picMain_Click);
        this.picPop.DoubleClick += new System.EventHandler(this.picMain_DoubleClick);
        //
        // panelDown
        //
        this.panelDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), 255, ((int)(((byte)(128)))));
        this.panelDown.Dock = DockStyle.Bottom;
        this.panelDown.Location = new System.Drawing.Point(0, 101);
        this.panelDown.Name = "panelDown";
        this.panelDown.Size = new System.Drawing.Size(66, 8);
        this.panelDown.TabIndex = 8;
        this.panelDown.Visible = false;

        //
        // PagePreviewControl
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 8F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.WhiteSmoke;
        this.Controls.Add(this.lblAdornment);
        this.Controls.Add(this.panelTop);
        this.Controls.Add(this.panelDown);
        this.Controls.Add(this.picPop);
        this.Name = "PopDialog";
        this.Size = new System.Drawing.Size(66, 66);
        this.Click += new System.EventHandler(this.PagePreviewControl_Click);
        this.DoubleClick += new System.EventHandler(this.PagePreviewControl_DoubleClick);
        ((System.ComponentModel.ISupportInitialize)(this.picPop)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion Component Designer generated code
}
