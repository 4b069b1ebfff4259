using System.Windows.Forms;

internal sealed partial class WindowColorMenu
{
    // The strip sides; each shows the strip colour on its side (see UpdateDockImages).
    private readonly ToolStripMenuItem topItem = new ToolStripMenuItem("Top");
    private readonly ToolStripMenuItem rightItem = new ToolStripMenuItem("Right");
    private readonly ToolStripMenuItem bottomItem = new ToolStripMenuItem("Bottom");
    private readonly ToolStripMenuItem leftItem = new ToolStripMenuItem("Left");

    /// <summary>The menu of a tab header's band; every change is reported to the handler.</summary>
    public WindowColorMenu(SettingChangedHandler settingChanged)
    {
        InitializeComponent();
        this.settingChanged = settingChanged;
        topItem.Click += OnDockTopClick;
        rightItem.Click += OnDockRightClick;
        bottomItem.Click += OnDockBottomClick;
        leftItem.Click += OnDockLeftClick;
        Items.AddRange(new ToolStripItem[]
        {
            topItem, rightItem, bottomItem, leftItem, new ToolStripSeparator(),
            new ToolStripMenuItem("Strip Colour...", null, OnStripColorClick),
            new ToolStripMenuItem("Accent Colour...", null, OnAccentColorClick),
            new ToolStripMenuItem("Reset Accent Colour", null, OnResetAccentColorClick)
        });
    }
}
