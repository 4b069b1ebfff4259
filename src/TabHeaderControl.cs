/*
 * Draws a tab header strip as a WinForms user control: a child label shows the caption, and
 * OnPaintBackground fills a colored band whose shape, border and label visibility depend on the
 * Dock value. The band color comes from GetBackColor, where a non-empty accent color overrides the
 * base color. The color setters only store fields, so new colors appear at the next paint, which
 * also copies that color and a height-based pixel font onto the label. Every member except Dispose
 * runs its body between TabHeaderControlAspects hooks: OnEntry, then OnException on failure, where
 * the returned FlowBehavior decides whether to rethrow, throw a replaced exception or swallow,
 * then OnExit in a finally block.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualStudio.PlatformUI.Shell.Controls;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

/// <summary>
/// State is exposed through Get/Set method pairs rather than properties, and each pair is a plain
/// field read or write inside the hook wrapper.
/// </summary>
internal sealed class TabHeaderControl : UserControl
{
    /// <summary>
    /// Starts as Color.Empty; GetBackColor falls back to it whenever the accent color is empty.
    /// </summary>
    private Color baseColor = Color.Empty;
    /// <summary>
    /// Set once by the constructor and read only when docked Top: true drops the outline and bottom
    /// line and makes the band one pixel wider.
    /// </summary>
    private bool drawFlat;
    /// <summary>
    /// Only stored by SetTabItem and returned by GetTabItem; no drawing code in this class reads
    /// it.
    /// </summary>
    private GroupControlTabItem tabItem;
    /// <summary>
    /// Only stored by SetActive and returned by IsActive; painting does not read it, so toggling it
    /// changes nothing on screen by itself.
    /// </summary>
    private bool active;
    /// <summary>
    /// Its default value equals Color.Empty, so the base color is used until SetAccentColor stores
    /// a different color.
    /// </summary>
    private Color accentColor;
    /// <summary>
    /// Disposed by Dispose(true) when it is not null.
    /// </summary>
    private IContainer components;
    /// <summary>
    /// Created by InitializeComponent; its font, back color and visibility are rewritten during
    /// OnPaintBackground.
    /// </summary>
    private Label label;

    /// <summary>
    /// The type initializer runs once, before the first instance is constructed, so Initialize
    /// precedes every hook call that instances make.
    /// </summary>
    static TabHeaderControl()
    {
        TabHeaderControlAspects.Initialize();
    }

    /// <summary>
    /// If the field read fails and OnException sets FlowBehavior to Continue or Return, the
    /// exception is cleared and null is returned. RethrowException or Default rethrow the original
    /// with its stack, and any other value throws args.Exception, which the handler may have
    /// replaced. OnExit runs on every path, including rethrows.
    /// </summary>
    public GroupControlTabItem GetTabItem()
    {
        GroupControlTabItem result = null;
        // The instance slot is null and the method has no parameters, so handlers get no
        // arguments; a new args object per call carries Exception and FlowBehavior from hook to
        // hook.
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        TabHeaderControlAspects.GetTabItemAspect.OnEntry(args);
        try
        {
            result = this.tabItem;
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            TabHeaderControlAspects.GetTabItemAspect.OnException(args);
            FlowBehavior flowBehavior = args.FlowBehavior;
            if (flowBehavior == FlowBehavior.RethrowException || flowBehavior == FlowBehavior.Default)
            {
                throw;
            }
            else if (flowBehavior != FlowBehavior.Continue && flowBehavior != FlowBehavior.Return)
            {
                throw args.Exception;
            }
            else
            {
                args.Exception = null;
            }
        }
        finally
        {
            TabHeaderControlAspects.GetTabItemAspect.OnExit(args);
        }
        return result;
    }

    /// <summary>
    /// Same hook sequence as GetTabItem; the new value reaches OnEntry as Arg0 of a one-argument
    /// Arguments object.
    /// </summary>
    public void SetTabItem(GroupControlTabItem value)
    {
        MethodExecutionArgs args;
        Arguments<GroupControlTabItem> arguments = new Arguments<GroupControlTabItem>();
        arguments.Arg0 = value;
        args = new MethodExecutionArgs(null, arguments);
        TabHeaderControlAspects.SetTabItemAspect.OnEntry(args);
        try
        {
            this.tabItem = value;
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            TabHeaderControlAspects.SetTabItemAspect.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.RethrowException:
                case FlowBehavior.Default:
                {
                    throw;
                }
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                {
                    args.Exception = null;
                    return;
                }
                default:
                {
                    throw args.Exception;
                }
            }
        }
        finally
        {
            TabHeaderControlAspects.SetTabItemAspect.OnExit(args);
        }
    }

    /// <summary>
    /// If a failure is swallowed, false is returned because result keeps its initial value.
    /// </summary>
    public bool IsActive()
    {
        bool result = false;
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        TabHeaderControlAspects.IsActiveAspect.OnEntry(args);
        try
        {
            result = this.active;
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            TabHeaderControlAspects.IsActiveAspect.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.RethrowException:
                case FlowBehavior.Default:
                {
                    throw;
                }
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                {
                    args.Exception = null;
                    break;
                }
                default:
                {
                    throw args.Exception;
                }
            }
        }
        finally
        {
            TabHeaderControlAspects.IsActiveAspect.OnExit(args);
        }
        return result;
    }

    /// <summary>
    /// Only stores the flag; the hooks see the new value as Arg0.
    /// </summary>
    public void SetActive(bool value)
    {
        MethodExecutionArgs args;
        Arguments<bool> arguments = new Arguments<bool>();
        arguments.Arg0 = value;
        args = new MethodExecutionArgs(null, arguments);
        TabHeaderControlAspects.SetActiveAspect.OnEntry(args);
        try
        {
            this.active = value;
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            TabHeaderControlAspects.SetActiveAspect.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.RethrowException:
                case FlowBehavior.Default:
                {
                    throw;
                }
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                {
                    args.Exception = null;
                    return;
                }
                default:
                {
                    throw args.Exception;
                }
            }
        }
        finally
        {
            TabHeaderControlAspects.SetActiveAspect.OnExit(args);
        }
    }

    /// <summary>
    /// InitializeComponent must run first so the label exists before its height is read below.
    /// </summary>
    public TabHeaderControl(bool drawFlat) : base()
    {
        MethodExecutionArgs args;
        Arguments<bool> arguments = new Arguments<bool>();
        arguments.Arg0 = drawFlat;
        args = new MethodExecutionArgs(null, arguments);
        TabHeaderControlAspects.ConstructorAspect.OnEntry(args);
        try
        {
            int labelHeight = 0;
            this.InitializeComponent();
            // UserPaint makes the control draw its own background in OnPaintBackground, the two
            // buffering flags render off-screen to limit flicker, and ResizeRedraw invalidates the
            // whole control on every resize.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            labelHeight = this.label.Height;
            // Falls back to 15 when the label has no height; with the designer size of 32x33,
            // labelHeight is 33 and the caption starts at a 33-point font.
            if (labelHeight <= 0)
            {
                labelHeight = 15;
            }
            // This Font uses the default point unit, so the first paint replaces it, since
            // OnPaintBackground compares against GraphicsUnit.Pixel.
            this.label.Font = new Font(this.label.Font.Name, Convert.ToSingle(labelHeight * 1));
            this.drawFlat = drawFlat;
            // Both colors are still Color.Empty here, so GetBackColor returns baseColor and the
            // label receives Color.Empty.
            this.label.BackColor = this.GetBackColor();
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            TabHeaderControlAspects.ConstructorAspect.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.RethrowException:
                case FlowBehavior.Default:
                {
                    throw;
                }
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                {
                    args.Exception = null;
                    return;
                }
                default:
                {
                    throw args.Exception;
                }
            }
        }
        finally
        {
            TabHeaderControlAspects.ConstructorAspect.OnExit(args);
        }
    }

    /// <summary>
    /// Example: accent Empty and base Blue gives Blue; accent Red gives Red whatever the base is.
    /// Color equality also compares name and state, so a zero-alpha color built with FromArgb is
    /// not Empty and still counts as an accent.
    /// </summary>
    public Color GetBackColor()
    {
        Color result = Color.Empty;
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        TabHeaderControlAspects.GetBackColorAspect.OnEntry(args);
        try
        {
            // GetAccentColor is called once for the test and again for the value, so its hooks
            // fire twice when an accent is set.
            if (this.GetAccentColor() != Color.Empty)
            {
                result = this.GetAccentColor();
            }
            else
            {
                result = this.baseColor;
            }
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            TabHeaderControlAspects.GetBackColorAspect.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.RethrowException:
                case FlowBehavior.Default:
                {
                    throw;
                }
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                {
                    args.Exception = null;
                    break;
                }
                default:
                {
                    throw args.Exception;
                }
            }
        }
        finally
        {
            TabHeaderControlAspects.GetBackColorAspect.OnExit(args);
        }
        return result;
    }

    /// <summary>
    /// Only stores the color; the control is not invalidated, so the label and band show it at the
    /// next paint.
    /// </summary>
    public void SetBaseColor(Color value)
    {
        MethodExecutionArgs args;
        Arguments<Color> arguments = new Arguments<Color>();
        arguments.Arg0 = value;
        args = new MethodExecutionArgs(null, arguments);
        TabHeaderControlAspects.SetBaseColorAspect.OnEntry(args);
        try
        {
            this.baseColor = value;
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            TabHeaderControlAspects.SetBaseColorAspect.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.RethrowException:
                case FlowBehavior.Default:
                {
                    throw;
                }
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                {
                    args.Exception = null;
                    return;
                }
                default:
                {
                    throw args.Exception;
                }
            }
        }
        finally
        {
            TabHeaderControlAspects.SetBaseColorAspect.OnExit(args);
        }
    }

    /// <summary>
    /// Returns Color.Empty if OnException swallows a failure, which GetBackColor then reads as no
    /// accent.
    /// </summary>
    public Color GetAccentColor()
    {
        Color result = Color.Empty;
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        TabHeaderControlAspects.GetAccentColorAspect.OnEntry(args);
        try
        {
            result = this.accentColor;
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            TabHeaderControlAspects.GetAccentColorAspect.OnException(args);
            FlowBehavior flowBehavior = args.FlowBehavior;
            if (flowBehavior == FlowBehavior.RethrowException || flowBehavior == FlowBehavior.Default)
            {
                throw;
            }
            else if (flowBehavior != FlowBehavior.Continue && flowBehavior != FlowBehavior.Return)
            {
                throw args.Exception;
            }
            else
            {
                args.Exception = null;
            }
        }
        finally
        {
            TabHeaderControlAspects.GetAccentColorAspect.OnExit(args);
        }
        return result;
    }

    /// <summary>
    /// Passing Color.Empty switches the accent off, so the base color returns at the next paint.
    /// </summary>
    public void SetAccentColor(Color value)
    {
        MethodExecutionArgs args;
        Arguments<Color> arguments = new Arguments<Color>();
        arguments.Arg0 = value;
        args = new MethodExecutionArgs(null, arguments);
        TabHeaderControlAspects.SetAccentColorAspect.OnEntry(args);
        try
        {
            this.accentColor = value;
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            TabHeaderControlAspects.SetAccentColorAspect.OnException(args);
            FlowBehavior flowBehavior = args.FlowBehavior;
            if (flowBehavior == FlowBehavior.RethrowException || flowBehavior == FlowBehavior.Default)
            {
                throw;
            }
            else if (flowBehavior != FlowBehavior.Continue && flowBehavior != FlowBehavior.Return)
            {
                throw args.Exception;
            }
            else
            {
                args.Exception = null;
                return;
            }
        }
        finally
        {
            TabHeaderControlAspects.SetAccentColorAspect.OnExit(args);
        }
    }

    /// <summary>
    /// Brings the label into line with the current state, then draws by Dock. Top shows the label
    /// over a band open at the top edge. Bottom and Fill hide it and draw a framed band with a
    /// white bottom line. The remaining docks flood the client area. Each shape is painted in order
    /// over a full SystemColors.Control fill.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs e)
    {
        MethodExecutionArgs args;
        Arguments<PaintEventArgs> arguments = new Arguments<PaintEventArgs>();
        arguments.Arg0 = e;
        args = new MethodExecutionArgs(null, arguments);
        TabHeaderControlAspects.PaintBackgroundAspect.OnEntry(args);
        try
        {
            // Math.Max yields an int that is scaled by 1.05f: a 33-pixel label gives 34.65 pixels,
            // and anything under 15 gives 15.75.
            float fontSize = Convert.ToSingle(Math.Max(15, this.label.Height) * 1.05f);
            // The font is rebuilt only when the unit or size differs, so repeated paints at the
            // same label height keep the existing Font.
            if (this.label.Font.Unit != GraphicsUnit.Pixel || this.label.Font.Size != fontSize)
            {
                this.label.Font = new Font(this.label.Font.Name, fontSize, GraphicsUnit.Pixel);
            }
            // The label is synced here because the color setters never touch it; the comparison
            // avoids resetting BackColor on every paint.
            if (this.label.BackColor != this.GetBackColor())
            {
                this.label.BackColor = this.GetBackColor();
            }
            if (this.Dock == DockStyle.Top)
            {
                this.label.Visible = true;
                if (this.drawFlat)
                {
                    // For a 34x35 client this is (0,-1,34,33), covering rows 0 to 31 at full
                    // width; the top row lies outside the client area, and rows 32 to 34 keep the
                    // Control color.
                    Rectangle band = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y - 1, this.ClientRectangle.Width, this.ClientRectangle.Height - 2);
                    using (Brush backgroundBrush = new SolidBrush(SystemColors.Control))
                    {
                        e.Graphics.FillRectangle(backgroundBrush, this.ClientRectangle);
                    }
                    using (Brush bandBrush = new SolidBrush(this.GetBackColor()))
                    {
                        e.Graphics.FillRectangle(bandBrush, band);
                    }
                }
                else
                {
                    // One pixel narrower than the flat band, so with a 34-pixel width it covers
                    // columns 0 to 32, leaving the outline's right edge visible.
                    Rectangle band = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y - 1, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 2);
                    using (Brush backgroundBrush = new SolidBrush(SystemColors.Control))
                    {
                        e.Graphics.FillRectangle(backgroundBrush, this.ClientRectangle);
                    }
                    using (Brush bandBrush = new SolidBrush(this.GetBackColor()))
                    {
                        e.Graphics.FillRectangle(bandBrush, band);
                    }
                    using (Pen pen = new Pen(SystemColors.ControlDark))
                    {
                        e.Graphics.DrawLine(pen, this.ClientRectangle.Left, this.ClientRectangle.Bottom - 1, this.ClientRectangle.Right, this.ClientRectangle.Bottom - 1);
                        // DrawRectangle spans width+1 and height+1 pixels, so this outline runs
                        // from y=-1 to Height-3; its top edge is clipped, leaving the tab visually
                        // open upward, and the line above draws along the last row.
                        e.Graphics.DrawRectangle(pen, this.ClientRectangle.X, this.ClientRectangle.Y - 1, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 2);
                    }
                }
            }
            else if (this.Dock == DockStyle.Bottom)
            {
                this.label.Visible = false;
                // For 34x35 this is (0,1,33,35), filling from row 1 down past the bottom edge,
                // which is clipped; row 0 keeps the Control color.
                Rectangle band = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y + 1, this.ClientRectangle.Width - 1, this.ClientRectangle.Height);
                using (Brush backgroundBrush = new SolidBrush(SystemColors.Control))
                {
                    e.Graphics.FillRectangle(backgroundBrush, this.ClientRectangle);
                }
                using (Brush bandBrush = new SolidBrush(this.GetBackColor()))
                {
                    e.Graphics.FillRectangle(bandBrush, band);
                }
                using (Pen pen = new Pen(SystemColors.ControlDark))
                {
                    // With the same sizing rule, this outline spans x 0 to Width-2 and y 1 to
                    // Height, so its bottom edge falls just outside the client area.
                    e.Graphics.DrawRectangle(pen, this.ClientRectangle.X, this.ClientRectangle.Y + 1, this.ClientRectangle.Width - 2, this.ClientRectangle.Height - 1);
                }
                // The third argument is an end x-coordinate, not a width: the white line runs
                // along the last row from x=0 to Width-2.
                e.Graphics.DrawLine(Pens.White, this.ClientRectangle.X, this.ClientRectangle.Bottom - 1, this.ClientRectangle.Width - 2, this.ClientRectangle.Bottom - 1);
            }
            else if (this.Dock == DockStyle.Fill)
            {
                this.label.Visible = false;
                // Offset by two pixels yet sized Width-1 by Height-1, so for 34x35 it covers x 2
                // to 34 and y 2 to 35, and the right and bottom overhang is clipped.
                Rectangle band = new Rectangle(this.ClientRectangle.X + 2, this.ClientRectangle.Y + 2, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
                using (Brush backgroundBrush = new SolidBrush(SystemColors.Control))
                {
                    e.Graphics.FillRectangle(backgroundBrush, this.ClientRectangle);
                }
                using (Brush bandBrush = new SolidBrush(this.GetBackColor()))
                {
                    e.Graphics.FillRectangle(bandBrush, band);
                }
                using (Pen pen = new Pen(SystemColors.ControlDark))
                {
                    // The outline spans x 1 to Width-1 and y 1 to Height-1, which puts its bottom
                    // edge on the last row, where the white line below then draws over it.
                    e.Graphics.DrawRectangle(pen, this.ClientRectangle.X + 1, this.ClientRectangle.Y + 1, this.ClientRectangle.Width - 2, this.ClientRectangle.Height - 2);
                }
                e.Graphics.DrawLine(Pens.White, this.ClientRectangle.X + 1, this.ClientRectangle.Bottom - 1, this.ClientRectangle.Width - 1, this.ClientRectangle.Bottom - 1);
            }
            else
            {
                // Left, Right and None docks fill the entire client area with the band color, with
                // no border; of these only None shows the caption.
                this.label.Visible = this.Dock == DockStyle.None;
                using (Brush bandBrush = new SolidBrush(this.GetBackColor()))
                {
                    e.Graphics.FillRectangle(bandBrush, this.ClientRectangle);
                }
            }
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            TabHeaderControlAspects.PaintBackgroundAspect.OnException(args);
            FlowBehavior flowBehavior = args.FlowBehavior;
            // With Continue or Return, whatever was already drawn stays and the remaining shapes
            // for this paint are skipped.
            if (flowBehavior == FlowBehavior.RethrowException || flowBehavior == FlowBehavior.Default)
            {
                throw;
            }
            else if (flowBehavior != FlowBehavior.Continue && flowBehavior != FlowBehavior.Return)
            {
                throw args.Exception;
            }
            else
            {
                args.Exception = null;
                return;
            }
        }
        finally
        {
            TabHeaderControlAspects.PaintBackgroundAspect.OnExit(args);
        }
    }

    /// <summary>
    /// The label is shown only when docked Top or None, so under the other docks the text and color
    /// are stored but not visible.
    /// </summary>
    public void SetCaption(string caption, Color color)
    {
        MethodExecutionArgs args;
        Arguments<string, Color> arguments = new Arguments<string, Color>();
        arguments.Arg0 = caption;
        arguments.Arg1 = color;
        args = new MethodExecutionArgs(null, arguments);
        TabHeaderControlAspects.SetCaptionAspect.OnEntry(args);
        try
        {
            // Text and ForeColor are set in this order inside one try block; a swallowed failure
            // on Text leaves ForeColor unchanged.
            this.label.Text = caption;
            this.label.ForeColor = color;
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            TabHeaderControlAspects.SetCaptionAspect.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.RethrowException:
                case FlowBehavior.Default:
                {
                    throw;
                }
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                {
                    args.Exception = null;
                    return;
                }
                default:
                {
                    throw args.Exception;
                }
            }
        }
        finally
        {
            TabHeaderControlAspects.SetCaptionAspect.OnExit(args);
        }
    }

    /// <summary>
    /// Subscribed to SizeChanged in InitializeComponent; Refresh invalidates and repaints at once,
    /// so the band geometry follows the new ClientRectangle.
    /// </summary>
    private void HandleSizeChanged(object sender, EventArgs e)
    {
        MethodExecutionArgs args;
        Arguments<object, EventArgs> arguments = new Arguments<object, EventArgs>();
        arguments.Arg0 = sender;
        arguments.Arg1 = e;
        args = new MethodExecutionArgs(null, arguments);
        TabHeaderControlAspects.SizeChangedAspect.OnEntry(args);
        try
        {
            this.Refresh();
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            TabHeaderControlAspects.SizeChangedAspect.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.RethrowException:
                case FlowBehavior.Default:
                {
                    throw;
                }
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                {
                    args.Exception = null;
                    return;
                }
                default:
                {
                    throw args.Exception;
                }
            }
        }
        finally
        {
            TabHeaderControlAspects.SizeChangedAspect.OnExit(args);
        }
    }

    /// <summary>
    /// Runs without the hook wrapper. Components is released only on explicit disposal, and the
    /// base call then releases the control itself, including its child controls such as the label.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the label at (31,-1) with size 32x33, anchored left and right, inside a 34x35
    /// control. It registers HandleSizeChanged for SizeChanged. SuspendLayout and
    /// ResumeLayout(false) batch these settings without forcing an immediate layout pass. The same
    /// hook wrapper surrounds the body, and the constructor depends on the label created here.
    /// </summary>
    private void InitializeComponent()
    {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        TabHeaderControlAspects.InitializeComponentAspect.OnEntry(args);
        try
        {
            this.label = new Label();
            this.SuspendLayout();
            this.label.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
            this.label.FlatStyle = FlatStyle.Flat;
            this.label.Location = new Point(31, -1);
            this.label.Margin = new Padding(0);
            this.label.Name = "label";
            this.label.Size = new Size(32, 33);
            this.label.TabIndex = 0;
            this.DoubleBuffered = true;
            this.Controls.Add(this.label);
            this.Name = "HorizontalGroupControl";
            this.Size = new Size(34, 35);
            this.SizeChanged += new EventHandler(this.HandleSizeChanged);
            this.ResumeLayout(false);
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            TabHeaderControlAspects.InitializeComponentAspect.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.RethrowException:
                case FlowBehavior.Default:
                {
                    throw;
                }
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                {
                    args.Exception = null;
                    return;
                }
                default:
                {
                    throw args.Exception;
                }
            }
        }
        finally
        {
            TabHeaderControlAspects.InitializeComponentAspect.OnExit(args);
        }
    }
}
