/*
 * A WinForms control that lets the user pick a value from 0 to 1 on a single panel. In mode 0,
 * clicks step through preset values, with left going forward and right going back, both wrapping
 * at the ends, and the panel shows an image chosen for that value. In every other mode, pressing
 * and dragging sets the value from the mouse X position, and the paint handler fills white to the
 * left of that point and a band colour to the right. Both paths store the value through
 * SetRawValue and notify subscribers through RaiseValueChanged, which also refreshes the tooltip.
 * SetValue clamps a value given from outside and redraws without raising the event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

internal sealed partial class ImageSlider : UserControl
{
	private bool _Clicked;
	private int _intWidth;
	private IList<double> _arrControlValues;
	private int _intSelectedValue;
	private bool _blnShowMarker;
	/// <summary>
	/// Subscribers receive the value and the mode; the list is changed only through AddValueChanged
	/// and RemoveValueChanged.
	/// </summary>
	private EventHandler<ReadingEventArgs> _evt_EditorValueChanged;
	private double _dblValue;
	private int _intMode;
	private IContainer components;
	private Panel panelDisplay;
	private ToolTip toolTipDisplay;

	internal ImageSlider()
	{
		InitializeComponent();
		SetMode(1);
		_Clicked = false;
		InitializeValues();
		// Must run after InitializeValues, which sets the value; with the first preset of 0.0 the
		// split starts at pixel 0.
		_intWidth = Convert.ToInt32(panelDisplay.Width * GetValue());
	}

	/// <summary>
	/// The preset values that clicks step through are the lower bounds of the colour bands; the
	/// slider starts on the first.
	/// </summary>
	private void InitializeValues()
	{
		_arrControlValues = new List<double> { 0.0, 0.6, 0.8 };
		_intSelectedValue = 0;
		SetRawValue(_arrControlValues[_intSelectedValue]);
	}

	internal void AddValueChanged(EventHandler<ReadingEventArgs> handler)
	{
		// Compare-and-swap loop: if another thread replaced the field between the read and the
		// swap, the exchange returns a different delegate and the combine is retried, so no
		// subscription is lost.
		EventHandler<ReadingEventArgs> current = _evt_EditorValueChanged;
		EventHandler<ReadingEventArgs> original;
		do
		{
			original = current;
			EventHandler<ReadingEventArgs> combined = (EventHandler<ReadingEventArgs>)Delegate.Combine(original, handler);
			current = Interlocked.CompareExchange(ref _evt_EditorValueChanged, combined, original);
		}
		while (current != original);
	}

	internal void RemoveValueChanged(EventHandler<ReadingEventArgs> handler)
	{
		// Same retry pattern as AddValueChanged, applied to removal.
		EventHandler<ReadingEventArgs> eventHandler;
		EventHandler<ReadingEventArgs> original;
		do
		{
			eventHandler = _evt_EditorValueChanged;
			original = eventHandler;
			eventHandler = (EventHandler<ReadingEventArgs>)Delegate.Remove(eventHandler, handler);
		}
		while (original != Interlocked.CompareExchange(ref _evt_EditorValueChanged, eventHandler, original));
	}

	internal double GetValue()
	{
		return _dblValue;
	}

	private void SetRawValue(double value)
	{
		_dblValue = value;
	}

	internal int GetMode()
	{
		return _intMode;
	}

	internal void SetMode(int mode)
	{
		_intMode = mode;
	}

	internal void SetValue(double value)
	{
		// For example, 1.3 becomes 1.0 and -0.2 becomes 0.0; on a 100-pixel panel, 1.0 gives a
		// split at 100.
		SetRawValue(Math.Min(Math.Max(value, 0.0), 1.0));
		_intWidth = Convert.ToInt32(GetValue() * panelDisplay.Width);
		UpdateToolTip();
		if (GetMode() == 0)
		{
			panelDisplay.BackgroundImage = LabelFormatter.GetImage(GetValue());
		}
		Refresh();
	}

	/// <summary>
	/// Modes other than 0, 1 and 2 leave the previous tooltip text in place.
	/// </summary>
	private void UpdateToolTip()
	{
		if (GetMode() == 0)
		{
			toolTipDisplay.SetToolTip(panelDisplay, LabelFormatter.FormatText(GetValue()));
			return;
		}
		if (GetMode() == 1)
		{
			toolTipDisplay.SetToolTip(panelDisplay, "Develop value: " + LabelFormatter.FormatLabel(GetValue()));
			return;
		}
		if (GetMode() == 2)
		{
			toolTipDisplay.SetToolTip(panelDisplay, "Reach value: " + LabelFormatter.FormatLabel(GetValue()));
		}
	}

	private void RaiseValueChanged()
	{
		UpdateToolTip();
		if (_evt_EditorValueChanged != null)
		{
			_evt_EditorValueChanged(this, new ReadingEventArgs(GetValue(), GetMode()));
		}
	}

	private void onEditorMouseDown(object sender, MouseEventArgs args)
	{
		if (GetMode() == 0)
		{
			if (args.Button == MouseButtons.Left)
			{
				// With three presets, a left click moves index 2 to 0 and a right click moves 0 to
				// 2; any other button keeps the index but still raises the event.
				if (_intSelectedValue == _arrControlValues.Count - 1)
				{
					_intSelectedValue = 0;
				}
				else
				{
					_intSelectedValue += 1;
				}
			}
			else if (args.Button == MouseButtons.Right)
			{
				if (_intSelectedValue == 0)
				{
					_intSelectedValue = _arrControlValues.Count - 1;
				}
				else
				{
					_intSelectedValue -= 1;
				}
			}
			SetRawValue(_arrControlValues[_intSelectedValue]);
			panelDisplay.BackgroundImage = LabelFormatter.GetImage(GetValue());
			RaiseValueChanged();
			return;
		}
		// Clearing the image lets the painted bands show. _Clicked turns on drag tracking, and the
		// value itself is only set on move or release.
		panelDisplay.BackgroundImage = null;
		_Clicked = true;
		_intWidth = args.X;
		Refresh();
	}

	private void onEditorMouseUp(object sender, MouseEventArgs args)
	{
		_Clicked = false;
		if (GetMode() == 0)
		{
			return;
		}
		_intWidth = args.X;
		Panel panel = sender as Panel;
		// Clamping to Width-1 means a release never yields exactly 1.0: on a 100-pixel panel,
		// X=150 becomes 99, which gives 0.99.
		_intWidth = Math.Max(0, Math.Min(_intWidth, panel.Width - 1));
		SetRawValue((double)_intWidth * 1.0 / (double)panel.Width);
		RaiseValueChanged();
		Refresh();
	}

	private void onEditorMouseMove(object sender, MouseEventArgs args)
	{
		// Dragging updates the value and repaints, but only mouse up notifies subscribers.
		if (!_Clicked || GetMode() == 0)
		{
			return;
		}
		Panel panel = sender as Panel;
		if (args.X < 0)
		{
			_intWidth = 0;
		}
		else if (args.X > panel.Width - 1)
		{
			_intWidth = panel.Width - 1;
		}
		else
		{
			_intWidth = args.X;
		}
		SetRawValue((double)_intWidth * 1.0 / (double)panel.Width);
		Refresh();
	}

	private void onEditorPaint(object sender, PaintEventArgs args)
	{
		if (GetMode() == 0)
		{
			return;
		}
		Panel panel = sender as Panel;
		Brush brush = Brushes.DarkRed;
		// Below 0.6 the band is green, from 0.6 up to 0.8 it is orange, and anything higher is
		// dark red.
		if (GetValue() < 0.6)
		{
			brush = Brushes.DarkGreen;
		}
		else if (GetValue() >= 0.6 && GetValue() < 0.8)
		{
			brush = Brushes.DarkOrange;
		}
		Rectangle leftRect = new Rectangle(0, 0, _intWidth, panel.Height);
		Rectangle rightRect = new Rectangle(_intWidth, 0, panel.Width - _intWidth, panel.Height);
		args.Graphics.FillRectangle(Brushes.White, leftRect);
		args.Graphics.FillRectangle(brush, rightRect);
		if (_blnShowMarker)
		{
			Rectangle markerRect = new Rectangle(_intWidth, 0, 1, panel.Height);
			brush = Brushes.Black;
			// At 1.0 the split sits at the panel width, outside the visible area, so the marker is
			// drawn two pixels in from the right edge instead.
			if (GetValue() >= 1.0)
			{
				markerRect = new Rectangle(panel.Width - 2, 0, 1, panel.Height);
			}
			args.Graphics.FillRectangle(brush, markerRect);
		}
	}

	private void onEditorMouseEnter(object sender, EventArgs args)
	{
		// The marker appears only while the pointer is over the panel.
		_blnShowMarker = true;
		Refresh();
	}

	private void onEditorMouseLeave(object sender, EventArgs args)
	{
		_blnShowMarker = false;
		Refresh();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		components = new Container();
		panelDisplay = new Panel();
		toolTipDisplay = new ToolTip(components);
		SuspendLayout();
		panelDisplay.BackColor = Color.White;
		panelDisplay.BorderStyle = BorderStyle.FixedSingle;
		panelDisplay.Dock = DockStyle.Fill;
		panelDisplay.Location = new Point(0, 0);
		panelDisplay.Name = "panelDisplay";
		panelDisplay.Size = new Size(100, 33);
		panelDisplay.TabIndex = 1;
		panelDisplay.MouseMove += onEditorMouseMove;
		panelDisplay.MouseDown += onEditorMouseDown;
		panelDisplay.MouseUp += onEditorMouseUp;
		panelDisplay.MouseEnter += onEditorMouseEnter;
		panelDisplay.MouseLeave += onEditorMouseLeave;
		panelDisplay.Paint += onEditorPaint;
		toolTipDisplay.AutoPopDelay = 5000;
		toolTipDisplay.InitialDelay = 500;
		toolTipDisplay.ReshowDelay = 66;
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		BackColor = Color.White;
		Controls.Add(panelDisplay);
		DoubleBuffered = true;
		Name = "PaneBookMarks";
		Size = new Size(100, 33);
		ResumeLayout(false);
	}
}
