using System;
using System.Drawing;
using System.Windows.Forms;

partial class DraggablePanel {
    private Point _mouseDownOffset;

    private System.ComponentModel.IContainer components;
    private Panel pnlList;
    private Panel pnlHeader;
    private Button btnClose;
    private ToolTip ttHelper;
    private Label lblInfo;

    #region Component Designer generated code
    private void InitializeComponent() {
        try
        {
            components = new System.ComponentModel.Container();
            this.ttHelper = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // Initialise form
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Font = new System.Drawing.Font(System.Windows.Forms.Control.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "Auto attach helper";
            this.Size = new System.Drawing.Size(348, 348);
            this.MouseDown += new MouseEventHandler(this.OnDragMouseDown);
            this.MouseMove += new MouseEventHandler(this.OnDragMouseMove);
            //
            // pnlList
            //
            this.pnlList = new System.Windows.Forms.Panel();
            this.pnlList.Location = new System.Drawing.Point(0, 92);
            this.pnlList.Size = new System.Drawing.Size(348, 349);
            this.pnlList.TabIndex = 8;
            this.pnlList.Dock = DockStyle.Fill;
            this.pnlList.BackColor = SystemColors.Control;
            this.pnlList.AutoScroll = true;
            this.pnlList.Name = "Results";
            //
            // pnlHeader
            //
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.pnlHeader.SuspendLayout();
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Size = new System.Drawing.Size(348, 92);
            this.pnlHeader.TabIndex = 4;
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.BackColor = Color.LightGray;
            this.pnlHeader.Name = "Header";
            this.pnlHeader.MouseDown += new MouseEventHandler(this.OnDragMouseDown);
            this.pnlHeader.MouseMove += new MouseEventHandler(this.OnDragMouseMove);
            //
            // btnClose
            //
            this.btnClose = new System.Windows.Forms.Button();
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.White;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Image = global::SSMSToolsPackFeatures.Properties.Resources.GetCloseImage();
            this.btnClose.Location = new System.Drawing.Point(317, 4);
            this.btnClose.Name = "Button1";
            this.btnClose.Size = new System.Drawing.Size(27, 27);
            this.btnClose.TabIndex = 0;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.OnCloseClick);
            //
            // lblInfo
            //
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfo.AutoEllipsis = true;
            this.lblInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblInfo.Location = new System.Drawing.Point(1, 8);
            this.lblInfo.Name = "label1";
            this.lblInfo.Size = new System.Drawing.Size(164, 31);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "match entry columns...";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lblInfo.MouseDown += new MouseEventHandler(this.OnDragMouseDown);
            this.lblInfo.MouseMove += new MouseEventHandler(this.OnDragMouseMove);

            this.pnlHeader.Controls.Add(this.btnClose);
            this.pnlHeader.Controls.Add(this.lblInfo);

            this.Controls.Add(this.pnlList);
            this.Controls.Add(this.pnlHeader);
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        catch(Exception ex)
        {
            throw;
        }
    }
    #endregion
    #region Events
        /// <summary>
        /// form mouse down
        /// </summary>
        private void OnDragMouseDown(object sender, MouseEventArgs e) {
            try
            {
                if (e.Button == MouseButtons.Left)
                     _mouseDownOffset = e.Location;
            }
            catch(Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// form mouse move
        /// </summary>
        private void OnDragMouseMove(object sender, MouseEventArgs e) {
            try
            {
            if (e.Button == MouseButtons.Left) {
                // Move window
                this.Left += (e.X - _mouseDownOffset.X);
                this.Top += (e.Y - _mouseDownOffset.Y);
            }
            }
            catch(Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// form Close button click
        /// </summary>
        private void OnCloseClick(object sender, EventArgs e) {
            try
            {
            this.Close();
            }
            catch(Exception ex)
            {
                throw;
            }
        }
        #endregion
}
