using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

partial class RangeSliderView
{
	private global::System.ComponentModel.IContainer components;

	protected override void Dispose (bool disposing)
	{
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}

		base.Dispose(disposing);
	}



	#region Component Designer generated code

	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent ()
	{
		this.pnlMain = new System.Windows.Forms.Panel();
		this.lblDataSpaceMaxUsed = new System.Windows.Forms.Label();
		this.lblLogSpaceMaxUsed = new System.Windows.Forms.Label();
		this.pnlLogSpace = new System.Windows.Forms.Panel();
		this.pnlDataSpace = new System.Windows.Forms.Panel();
		this.pnlSpaceBar = new System.Windows.Forms.Panel();
		this.lblLogSpaceUsed = new System.Windows.Forms.Label();
		this.lblDataSpaceFree = new System.Windows.Forms.Label();
		this.lblLogSpaceFree = new System.Windows.Forms.Label();
		this.lblDataSpaceUsed = new System.Windows.Forms.Label();
		this.pnlMain.SuspendLayout();
		this.SuspendLayout();
		// 
		// pnlMain
		// 
		this.pnlMain.BackColor = System.Drawing.SystemColors.Control;
		this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.pnlMain.Controls.Add(this.lblDataSpaceMaxUsed);
		this.pnlMain.Controls.Add(this.lblLogSpaceMaxUsed);
		this.pnlMain.Controls.Add(this.pnlLogSpace);
		this.pnlMain.Controls.Add(this.pnlDataSpace);
		this.pnlMain.Controls.Add(this.pnlSpaceBar);
		this.pnlMain.Controls.Add(this.lblLogSpaceUsed);
		this.pnlMain.Controls.Add(this.lblDataSpaceFree);
		this.pnlMain.Controls.Add(this.lblLogSpaceFree);
		this.pnlMain.Controls.Add(this.lblDataSpaceUsed);
		this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
		this.pnlMain.Location = new System.Drawing.Point(0, 0);
		this.pnlMain.Name = "pnlMain";
		this.pnlMain.Size = new System.Drawing.Size(418, 314);
		this.pnlMain.TabIndex = 500;
		// 
		// lblDataSpaceMaxUsed
		// 
		this.lblDataSpaceMaxUsed.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.lblDataSpaceMaxUsed.ForeColor = System.Drawing.Color.Black;
		this.lblDataSpaceMaxUsed.Location = new System.Drawing.Point(288, 45);
		this.lblDataSpaceMaxUsed.Name = "lblDataSpaceMaxUsed";
		this.lblDataSpaceMaxUsed.Size = new System.Drawing.Size(123, 31);
		this.lblDataSpaceMaxUsed.TabIndex = 40;
		this.lblDataSpaceMaxUsed.Text = "Data space max used: 0 MB";
		this.lblDataSpaceMaxUsed.TextAlign = System.Drawing.ContentAlignment.TopRight;
		// 
		// lblLogSpaceMaxUsed
		// 
		this.lblLogSpaceMaxUsed.AutoSize = true;
		this.lblLogSpaceMaxUsed.ForeColor = System.Drawing.Color.Black;
		this.lblLogSpaceMaxUsed.Location = new System.Drawing.Point(8, 45);
		this.lblLogSpaceMaxUsed.Name = "lblLogSpaceMaxUsed";
		this.lblLogSpaceMaxUsed.Size = new System.Drawing.Size(95, 31);
		this.lblLogSpaceMaxUsed.TabIndex = 342;
		this.lblLogSpaceMaxUsed.Text = "Log space max used: 0 MB";
		// 
		// pnlLogSpace
		// 
		this.pnlLogSpace.BackColor = System.Drawing.Color.Green;
		this.pnlLogSpace.Location = new System.Drawing.Point(467, 293);
		this.pnlLogSpace.Name = "pnlLogSpace";
		this.pnlLogSpace.Size = new System.Drawing.Size(4, 27);
		this.pnlLogSpace.TabIndex = 511;
		// 
		// pnlDataSpace
		// 
		this.pnlDataSpace.BackColor = System.Drawing.Color.Teal;
		this.pnlDataSpace.ForeColor = System.Drawing.SystemColors.ControlText;
		this.pnlDataSpace.Location = new System.Drawing.Point(467, 231);
		this.pnlDataSpace.Name = "pnlDataSpace";
		this.pnlDataSpace.Size = new System.Drawing.Size(4, 27);
		this.pnlDataSpace.TabIndex = 118;
		// 
		// pnlSpaceBar
		// 
		this.pnlSpaceBar.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.pnlSpaceBar.BackColor = System.Drawing.SystemColors.Control;
		this.pnlSpaceBar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.pnlSpaceBar.Location = new System.Drawing.Point(45, 199);
		this.pnlSpaceBar.Name = "pnlSpaceBar";
		this.pnlSpaceBar.Size = new System.Drawing.Size(523, 7);
		this.pnlSpaceBar.TabIndex = 1;
		// 
		// lblLogSpaceUsed
		// 
		this.lblLogSpaceUsed.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.lblLogSpaceUsed.AutoEllipsis = true;
		this.lblLogSpaceUsed.ForeColor = System.Drawing.Color.Black;
		this.lblLogSpaceUsed.Location = new System.Drawing.Point(8, 98);
		this.lblLogSpaceUsed.Name = "lblLogSpaceUsed";
		this.lblLogSpaceUsed.Size = new System.Drawing.Size(524, 31);
		this.lblLogSpaceUsed.TabIndex = 4;
		this.lblLogSpaceUsed.Text = "Log space used: 0 of 1 MB";
		// 
		// lblDataSpaceFree
		// 
		this.lblDataSpaceFree.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.lblDataSpaceFree.AutoEllipsis = true;
		this.lblDataSpaceFree.ForeColor = System.Drawing.Color.Black;
		this.lblDataSpaceFree.Location = new System.Drawing.Point(8, 109);
		this.lblDataSpaceFree.Name = "lblDataSpaceFree";
		this.lblDataSpaceFree.Size = new System.Drawing.Size(524, 31);
		this.lblDataSpaceFree.TabIndex = 7;
		this.lblDataSpaceFree.Text = "Data space free: 0 MB";
		// 
		// lblLogSpaceFree
		// 
		this.lblLogSpaceFree.AutoSize = true;
		this.lblLogSpaceFree.BackColor = System.Drawing.SystemColors.Control;
		this.lblLogSpaceFree.ForeColor = System.Drawing.Color.Green;
		this.lblLogSpaceFree.Location = new System.Drawing.Point(8, 249);
		this.lblLogSpaceFree.Name = "lblLogSpaceFree";
		this.lblLogSpaceFree.Size = new System.Drawing.Size(93, 31);
		this.lblLogSpaceFree.TabIndex = 44;
		this.lblLogSpaceFree.Text = "Log space free";
		// 
		// lblDataSpaceUsed
		// 
		this.lblDataSpaceUsed.AutoSize = true;
		this.lblDataSpaceUsed.ForeColor = System.Drawing.Color.Teal;
		this.lblDataSpaceUsed.Location = new System.Drawing.Point(8, 231);
		this.lblDataSpaceUsed.Name = "lblDataSpaceUsed";
		this.lblDataSpaceUsed.Size = new System.Drawing.Size(70, 31);
		this.lblDataSpaceUsed.TabIndex = 33;
		this.lblDataSpaceUsed.Text = "Data space used";
		// 
		// RangeSliderView
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.pnlMain);
		this.Name = "DatabaseSpaceBarControl";
		this.Size = new System.Drawing.Size(418, 314);
		this.pnlMain.ResumeLayout(false);
		this.pnlMain.PerformLayout();
		this.ResumeLayout(false);

	}
	#endregion



	// ----------------------------------------------------------------------------
	// Class data...
	// ----------------------------------------------------------------------------
	private Panel pnlMain;

	private Label lblDataSpaceUsed;
	private Panel pnlSpaceBar;
	private Label lblDataSpaceFree;
	private Label lblLogSpaceFree;
	private Label lblLogSpaceUsed;
	private Label lblLogSpaceMaxUsed;
	private Panel pnlDataSpace;
	private Panel pnlLogSpace;
	private Label lblDataSpaceMaxUsed;
}
