/*
 * A context menu lets the user pick, per server, the dock side and color of a colored strip, plus
 * an accent color for the tab header it was opened on. SelectServer must run first, because the
 * index it finds selects the StripDock and StripColor entries that every handler reads or writes.
 * Strip changes are saved to the shared default settings and reported through settingChanged with
 * false. Accent changes only go to the header control and are reported with true. Each change ends
 * by redrawing the four dock item images in the strip color.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SSMSToolsPackFeatures.WindowColoring;
using System.Data.SqlClient;

internal sealed partial class WindowColorMenu : System.Windows.Forms.ContextMenuStrip
{
    /// <summary>
    /// Stays -1 until SelectServer finds a match, and UpdateDockImages draws nothing while it is
    /// negative.
    /// </summary>
    private int serverIndex = -1;
    public delegate void SettingChangedHandler(bool accent);
    private SettingChangedHandler settingChanged;

    public void SelectServer(string serverName)
    {
        // IndexOf gives -1 when the name is not found, which leaves the dock images unchanged.
        serverIndex = (SSMSToolsPackFeatures.WindowColoring.WindowColoringSettings.Default().ServerName.IndexOf(serverName));
        UpdateDockImages();
    }
    private void OnDockBottomClick(object sender, EventArgs e)
    {
        SetDock(DockStyle.Bottom);
    }
    private void OnDockTopClick(object sender, EventArgs e)
    {
        SetDock(DockStyle.Top);
    }
    private void OnDockLeftClick(object sender, EventArgs e)
    {
        SetDock(DockStyle.Left);
    }
    private void OnDockRightClick(object sender, EventArgs e)
    {
        SetDock(DockStyle.Right);
    }
    private void SetDock(DockStyle dock)
    {
        // The dock is stored as its enum number in text, for example DockStyle.Bottom becomes "2".
        SSMSToolsPackFeatures.WindowColoring.WindowColoringSettings.Default().StripDock[serverIndex] = ((int)dock).ToString();
        SaveSettings();
    }
    private void SaveSettings()
    {
        SSMSToolsPackFeatures.WindowColoring.WindowColoringSettings.Default().Save();
        // False tells the listener that a saved strip setting changed, not an accent.
        settingChanged.Invoke(false);
    }

    private void OnStripColorClick(object sender, EventArgs e)
    {
        ColorDialog dialog;
        using (dialog = new ColorDialog())
        {
            dialog.AllowFullOpen = true;
            dialog.FullOpen = true;
            dialog.SolidColorOnly = false;
            dialog.AnyColor = true;
            // The strip color is kept as an ARGB integer in decimal text, so it is parsed back
            // here to open the dialog on the current color.
            dialog.Color = Color.FromArgb(System.Convert.ToInt32(SSMSToolsPackFeatures.WindowColoring.WindowColoringSettings.Default().StripColor[serverIndex]));
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            else
            {
                SSMSToolsPackFeatures.WindowColoring.WindowColoringSettings.Default().StripColor[serverIndex] = (dialog.Color.ToArgb()).ToString();
                ((TabHeaderControl)SourceControl).SetAccentColor(Color.Empty);
                SaveSettings();
                SourceControl.Refresh();
            }
        }
        UpdateDockImages();
    }
    private void OnResetAccentColorClick(object sender, EventArgs e)
    {
        ((TabHeaderControl)SourceControl).SetAccentColor(Color.Empty);
        settingChanged.Invoke(false);
        UpdateDockImages();
        SourceControl.Refresh();
    }
    private void OnAccentColorClick(object sender, EventArgs e)
    {
        ColorDialog dialog;
        using (dialog = new ColorDialog())
        {
            dialog.AllowFullOpen = true;
            dialog.FullOpen = true;
            dialog.SolidColorOnly = false;
            dialog.AnyColor = true;
            // The accent is not stored, so the dialog starts from the strip color.
            dialog.Color = Color.FromArgb(System.Convert.ToInt32(SSMSToolsPackFeatures.WindowColoring.WindowColoringSettings.Default().StripColor[serverIndex]));
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            else
            {
                ((TabHeaderControl)SourceControl).SetAccentColor(dialog.Color);
                // True marks an accent change, and nothing is written to the settings.
                settingChanged.Invoke(true);
                SourceControl.Refresh();
            }
        }
        UpdateDockImages();
    }
    private Bitmap CreateDockImage(Color color)
    {
        // With 42 by 42 pixels, the image is a white square with a black border and a color band
        // from (1,1) that is 38 wide and 33 high. This leaves the band against the top edge.
        Bitmap bitmap = new Bitmap(42, 42);
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            graphics.FillRectangle(Brushes.White, 0, 0, bitmap.Width - 1, bitmap.Height - 1);
            graphics.DrawRectangle(Pens.Black, 0, 0, bitmap.Width - 1, bitmap.Height - 1);

            using (Brush brush = new SolidBrush(color))
            {
                graphics.FillRectangle(brush, 1, 1, bitmap.Width - 4, 33);
            }
        }
        return bitmap;
    }
    private void UpdateDockImages()
    {
        Bitmap image;
        Bitmap rotated;

        if (serverIndex >= 0)
        {
            Color color;
            color = Color.FromArgb(System.Convert.ToInt32(SSMSToolsPackFeatures.WindowColoring.WindowColoringSettings.Default().StripColor[serverIndex]));
            image = CreateDockImage(color);
            // The images of the previous update are released once replaced.
            Image[] previous = { topItem.Image, rightItem.Image, bottomItem.Image, leftItem.Image };
            topItem.Image = (Bitmap)image.Clone();

            // Each clone is rotated so that the band faces its item's side: 90 degrees clockwise
            // moves it from top to right, 180 to bottom and 270 to left.
            rotated = (Bitmap)image.Clone();
            rotated.RotateFlip(RotateFlipType.Rotate90FlipNone);
            rightItem.Image = rotated;

            rotated = (Bitmap)image.Clone();
            rotated.RotateFlip(RotateFlipType.Rotate180FlipNone);
            bottomItem.Image = rotated;

            rotated = (Bitmap)image.Clone();
            rotated.RotateFlip(RotateFlipType.Rotate270FlipNone);
            leftItem.Image = rotated;

            // The items hold their own clones, so the source image can be released.
            image.Dispose();
            foreach (Image old in previous)
            {
                old?.Dispose();
            }
        }
    }
    private void InitializeComponent()
    {
        this.SuspendLayout();
        this.ResumeLayout(false);
    }
}
