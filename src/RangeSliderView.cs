/*
 * Shows a BinaryStatistics value as text labels plus two markers placed along a horizontal bar.
 * UpdateDisplay fills the labels, then places one marker for AverageLength and one for
 * MedianLength according to where each falls between Shortest.Value and Longest.Value, and sets
 * each marker's label beside it. It reads control sizes set by InitializeComponent, so it runs
 * only after construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public partial class RangeSliderView : UserControl
{
	public RangeSliderView ()
	{
		InitializeComponent();
		this.Dock = DockStyle.Fill;
		// Replaces the designer's Font scaling, so control sizes stay as set in pixels.
		this.AutoScaleMode = AutoScaleMode.None;
	}



	public void UpdateDisplay (BinaryStatistics stats)
	{
		pnlSpaceBar.BackColor = Color.FromArgb(0xC0, 0xC0, 0xC0);

		// Keeps at most 218 characters; shorter strings pass through whole.
		var minimum   = stats.Minimum.Substring (0, Math.Min (stats.Minimum.Length, 218));
		var maximum = stats.Maximum.Substring (0, Math.Min (stats.Maximum.Length, 218));

		lblLogSpaceUsed.Text  = "Log space used: " + minimum;
		lblDataSpaceFree.Text = "Data space free: " + maximum;

		lblLogSpaceMaxUsed.Text  = string.Format ("Log space max used: {0:N0} KB", stats.Shortest.Value, stats.Shortest.Key);
		lblDataSpaceMaxUsed.Text = string.Format ("Data space max used: {0:N0} KB", stats.Longest.Value, stats.Longest.Key);
		// Right-aligns the label 4 px inside pnlMain: width 418 and label width 123 give Left 291.
		lblDataSpaceMaxUsed.Left = pnlMain.Width - lblDataSpaceMaxUsed.Width - 4;

		lblLogSpaceFree.Text  = "Log space free: " + stats.AverageLength.ToString ("N0");
		lblDataSpaceUsed.Text = "Data space used: " + stats.MedianLength.ToString ("N0");

		// Fraction of the bar for the log marker: (AverageLength - Shortest.Value) over
		// (Longest.Value - Shortest.Value). With Shortest.Value 100, Longest.Value 200 and
		// AverageLength 150, this gives 50 / 100 = 0.5.
		double percentLogUsed = (stats.AverageLength - (stats.Shortest.Value * 1.0d)) / ((stats.Longest.Value - stats.Shortest.Value));

		// A zero denominator (Longest.Value equal to Shortest.Value) gives NaN or infinity, and
		// Convert.ToInt32 would throw on those, so the marker falls back to the bar's left edge.
		if (double.IsNaN (percentLogUsed) || double.IsInfinity (percentLogUsed))
		{
			percentLogUsed = 0;
		}

		// Convert.ToInt32 rounds half to even: Left 45, width 523 and fraction 0.5 give 45 + 262 =
		// 307.
		pnlLogSpace.Left = pnlSpaceBar.Left + Convert.ToInt32 (percentLogUsed * pnlSpaceBar.Width);

		if (percentLogUsed > 0.5)
		{
			// Past the midpoint the bar's left offset is taken back, so 307 becomes 262.
			pnlLogSpace.Left -= pnlSpaceBar.Left;
		}

		// If the label would spill past pnlMain's right edge, it goes to the marker's left;
		// otherwise it goes to its right.
		if (pnlLogSpace.Left > (pnlMain.Width - lblLogSpaceFree.Width))
		{
			lblLogSpaceFree.Left = pnlLogSpace.Left - lblLogSpaceFree.Width;
		}
		else
		{
			lblLogSpaceFree.Left = pnlLogSpace.Right;
		}



		// The median marker uses the same fraction and zero-range fallback as the average marker.
		double percentDataUsed = (stats.MedianLength - (stats.Shortest.Value * 1.0d)) / ((stats.Longest.Value - stats.Shortest.Value));

		if (double.IsNaN (percentDataUsed) || double.IsInfinity (percentDataUsed))
		{
			percentDataUsed = 0;
		}

		pnlDataSpace.Left = pnlSpaceBar.Left + Convert.ToInt32 (percentDataUsed * pnlSpaceBar.Width);

		if (percentDataUsed > 0.5)
		{
			pnlDataSpace.Left -= pnlSpaceBar.Left;
		}

		if (pnlDataSpace.Left > (pnlMain.Width - lblDataSpaceUsed.Width))
		{
			lblDataSpaceUsed.Left = pnlDataSpace.Left - lblDataSpaceUsed.Width;
		}
		else
		{
			lblDataSpaceUsed.Left = pnlDataSpace.Right;
		}
	}
}
