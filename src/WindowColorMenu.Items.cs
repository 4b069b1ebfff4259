using System.Windows.Forms;

internal sealed partial class WindowColorMenu
{
    // The strip sides; each shows the strip colour on its side (see UpdateDockImages).
    private readonly ToolStripMenuItem zy = new ToolStripMenuItem("Top");
    private readonly ToolStripMenuItem aaa = new ToolStripMenuItem("Right");
    private readonly ToolStripMenuItem aab = new ToolStripMenuItem("Bottom");
    private readonly ToolStripMenuItem zz = new ToolStripMenuItem("Left");

    /// <summary>The menu of a tab header's band; every change is reported to the handler.</summary>
    public WindowColorMenu(SettingChangedHandler settingChanged)
    {
        InitializeComponent();
        this.settingChanged = settingChanged;
        zy.Click += OnDockTopClick;
        aaa.Click += OnDockRightClick;
        aab.Click += OnDockBottomClick;
        zz.Click += OnDockLeftClick;
        Items.AddRange(new ToolStripItem[]
        {
            zy, aaa, aab, zz, new ToolStripSeparator(),
            new ToolStripMenuItem("Strip Colour...", null, OnStripColorClick),
            new ToolStripMenuItem("Accent Colour...", null, OnAccentColorClick),
            new ToolStripMenuItem("Reset Accent Colour", null, OnResetAccentColorClick)
        });
    }
}
