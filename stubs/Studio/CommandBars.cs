// Stand-in for the management studio's command bars (Microsoft.VisualStudio.CommandBars): the
// named menus, toolbar and context menus, their control collections, and the buttons and popups
// in them, over the main window's ToolStrips. Members the add-in calls work; every other member
// throws.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualStudio.CommandBars;

namespace Studio
{
    public class StudioCommandBars : CommandBars
    {
        internal List<StudioCommandBar> Named { get; } = new List<StudioCommandBar>();

        /// <summary>A bar by name; throws ArgumentException for an unknown name.</summary>
        public CommandBar this[object Index] => Named.FirstOrDefault(b => string.Equals(b.Name, Index as string, StringComparison.OrdinalIgnoreCase)) ?? throw new ArgumentException("No command bar named " + Index + ".");
        public event _CommandBarsEvents_OnUpdateEventHandler OnUpdate { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
        public object Application => throw new NotImplementedException();
        public int Creator => throw new NotImplementedException();
        public CommandBar Add(object Name, object Position, object MenuBar, object Temporary) => throw new NotImplementedException();
        public CommandBarControl FindControl(object Type, object Id, object Tag, object Visible) => throw new NotImplementedException();
        public global::System.Collections.IEnumerator GetEnumerator() => throw new NotImplementedException();
        public void ReleaseFocus() => throw new NotImplementedException();
        public int get_IdsString(int ids, out string pbstrName) => throw new NotImplementedException();
        public int get_TmcGetName(int tmc, out string pbstrName) => throw new NotImplementedException();
        public CommandBarControls FindControls(object Type, object Id, object Tag, object Visible) => throw new NotImplementedException();
        public CommandBar AddEx(object TbidOrName, object Position, object MenuBar, object Temporary, object TbtrProtection) => throw new NotImplementedException();
        public CommandBarControl ActionControl => throw new NotImplementedException();
        public CommandBar ActiveMenuBar => throw new NotImplementedException();
        public int Count => throw new NotImplementedException();
        public bool DisplayTooltips { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public bool DisplayKeysInTooltips { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public bool LargeButtons { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public MsoMenuAnimation MenuAnimationStyle { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public object Parent => throw new NotImplementedException();
        public bool AdaptiveMenus { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public bool DisplayFonts { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public bool DisableCustomize { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public bool DisableAskAQuestionDropdown { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
    }

    /// <summary>A menu bar, toolbar, drop-down menu or context menu.</summary>
    public class StudioCommandBar : CommandBar
    {
        private readonly StudioHost host;
        private readonly string name;

        internal StudioCommandBar(StudioHost host, string name, ToolStrip strip) { this.host = host; this.name = name; Strip = strip; }

        public ToolStrip Strip { get; }
        internal List<StudioBarControl> Items { get; } = new List<StudioBarControl>();
        private bool IsMenu => Strip is MenuStrip || Strip is ToolStripDropDownMenu;

        internal T Insert<T>(T control, int position) where T : StudioBarControl
        {
            int index = Math.Max(0, Math.Min(position - 1, Items.Count));
            Strip.Items.Insert(index < Items.Count ? Strip.Items.IndexOf(Items[index].First) : Strip.Items.Count, control.Item);
            Items.Insert(index, control);
            return control;
        }

        internal StudioBarButton AddButton(StudioCommand command, int position)
        {
            ToolStripItem item = IsMenu ? new ToolStripMenuItem(command.ButtonText) { ShortcutKeyDisplayString = command.ShortcutText }
                : (ToolStripItem)new ToolStripButton(command.ButtonText) { DisplayStyle = ToolStripItemDisplayStyle.Text };
            if (item is ToolStripMenuItem m) command.MenuItems.Add(m);
            item.ToolTipText = command.Tooltip;
            item.Tag = command;
            item.Click += (s, e) => host.RunCommand(command);
            return Insert(new StudioBarButton(this, item), position);
        }

        internal StudioBarPopup AddPopup(string caption, int position)
        {
            var item = IsMenu ? new ToolStripMenuItem(caption) : (ToolStripDropDownItem)new ToolStripDropDownButton(caption);
            return Insert(new StudioBarPopup(this, item, new StudioCommandBar(host, caption, item.DropDown)), position);
        }

        public string Name { get => name; set => throw new NotImplementedException(); }
        public CommandBarControls Controls => new StudioBarControls(this);
        public void accSelect(int flagsSelect, object varChild) => throw new NotImplementedException();
        public void accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, object varChild) => throw new NotImplementedException();
        public object accNavigate(int navDir, object varStart) => throw new NotImplementedException();
        public object accHitTest(int xLeft, int yTop) => throw new NotImplementedException();
        public void accDoDefaultAction(object varChild) => throw new NotImplementedException();
        public void Delete() => throw new NotImplementedException();
        public CommandBarControl FindControl(object Type, object Id, object Tag, object Visible, object Recursive) => throw new NotImplementedException();
        public void Reset() => throw new NotImplementedException();
        public void ShowPopup(object x, object y) => throw new NotImplementedException();
        public object accParent => throw new NotImplementedException();
        public int accChildCount => throw new NotImplementedException();
        public object get_accChild(object varChild) => throw new NotImplementedException();
        public string get_accName(object varChild) => throw new NotImplementedException();
        public void set_accName(object varChild, string pszName) => throw new NotImplementedException();
        public string get_accValue(object varChild) => throw new NotImplementedException();
        public void set_accValue(object varChild, string pszValue) => throw new NotImplementedException();
        public string get_accDescription(object varChild) => throw new NotImplementedException();
        public object get_accRole(object varChild) => throw new NotImplementedException();
        public object get_accState(object varChild) => throw new NotImplementedException();
        public string get_accHelp(object varChild) => throw new NotImplementedException();
        public int get_accHelpTopic(out string pszHelpFile, object varChild) => throw new NotImplementedException();
        public string get_accKeyboardShortcut(object varChild) => throw new NotImplementedException();
        public object accFocus => throw new NotImplementedException();
        public object accSelection => throw new NotImplementedException();
        public string get_accDefaultAction(object varChild) => throw new NotImplementedException();
        public object Application => throw new NotImplementedException();
        public int Creator => throw new NotImplementedException();
        public bool BuiltIn => throw new NotImplementedException();
        public string Context { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public bool Enabled { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int Height { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int Index => throw new NotImplementedException();
        public int InstanceId => throw new NotImplementedException();
        public int Left { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public string NameLocal { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public object Parent => throw new NotImplementedException();
        public MsoBarPosition Position { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int RowIndex { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public MsoBarProtection Protection { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int Top { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public MsoBarType Type => throw new NotImplementedException();
        public bool Visible { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int Width { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public bool AdaptiveMenu { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int Id => throw new NotImplementedException();
    }

    public class StudioBarControls : CommandBarControls
    {
        private readonly StudioCommandBar bar;

        internal StudioBarControls(StudioCommandBar bar) { this.bar = bar; }

        /// <summary>A control by caption ('&' ignored) or 1-based position; throws ArgumentException when absent.</summary>
        public CommandBarControl this[object Index] => Index is string s
            ? bar.Items.FirstOrDefault(c => string.Equals(c.Caption.Replace("&", ""), s.Replace("&", ""), StringComparison.OrdinalIgnoreCase)) ?? throw new ArgumentException("No control " + s + ".")
            : bar.Items[Convert.ToInt32(Index) - 1];

        /// <summary>Adds a popup (msoControlPopup only) before the 1-based position Before, or at the end.</summary>
        public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
        {
            if (!(Type is MsoControlType t) || t != MsoControlType.msoControlPopup) throw new NotImplementedException();
            return bar.AddPopup("", Before is int i ? i : int.MaxValue);
        }
        public global::System.Collections.IEnumerator GetEnumerator() => throw new NotImplementedException();
        public object Application => throw new NotImplementedException();
        public int Creator => throw new NotImplementedException();
        public int Count => bar.Items.Count;
        public CommandBar Parent => throw new NotImplementedException();
    }

    /// <summary>A control of a bar: its ToolStripItem and the separator BeginGroup puts before it.</summary>
    public abstract class StudioBarControl : CommandBarControl
    {
        private readonly StudioCommandBar bar;
        private ToolStripSeparator separator;

        internal StudioBarControl(StudioCommandBar bar, ToolStripItem item) { this.bar = bar; Item = item; }

        public ToolStripItem Item { get; }
        internal ToolStripItem First => (ToolStripItem)separator ?? Item;

        public string Caption { get => Item.Text; set => Item.Text = value; }
        public bool Enabled { get => Item.Enabled; set => Item.Enabled = value; }
        public bool BeginGroup
        {
            get => separator != null;
            set
            {
                if (value == BeginGroup) return;
                if (value) bar.Strip.Items.Insert(bar.Strip.Items.IndexOf(Item), separator = new ToolStripSeparator());
                else { bar.Strip.Items.Remove(separator); separator = null; }
            }
        }
        public void accSelect(int flagsSelect, object varChild) => throw new NotImplementedException();
        public void accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, object varChild) => throw new NotImplementedException();
        public object accNavigate(int navDir, object varStart) => throw new NotImplementedException();
        public object accHitTest(int xLeft, int yTop) => throw new NotImplementedException();
        public void accDoDefaultAction(object varChild) => throw new NotImplementedException();
        public CommandBarControl Copy(object Bar, object Before) => throw new NotImplementedException();
        public void Delete(object Temporary) => throw new NotImplementedException();
        public void Execute() => throw new NotImplementedException();
        public CommandBarControl Move(object Bar, object Before) => throw new NotImplementedException();
        public void Reset() => throw new NotImplementedException();
        public void SetFocus() => throw new NotImplementedException();
        public void Reserved1() => throw new NotImplementedException();
        public void Reserved2() => throw new NotImplementedException();
        public void Reserved3() => throw new NotImplementedException();
        public void Reserved4() => throw new NotImplementedException();
        public void Reserved5() => throw new NotImplementedException();
        public void Reserved6() => throw new NotImplementedException();
        public void Reserved7() => throw new NotImplementedException();
        public object accParent => throw new NotImplementedException();
        public int accChildCount => throw new NotImplementedException();
        public object get_accChild(object varChild) => throw new NotImplementedException();
        public string get_accName(object varChild) => throw new NotImplementedException();
        public void set_accName(object varChild, string pszName) => throw new NotImplementedException();
        public string get_accValue(object varChild) => throw new NotImplementedException();
        public void set_accValue(object varChild, string pszValue) => throw new NotImplementedException();
        public string get_accDescription(object varChild) => throw new NotImplementedException();
        public object get_accRole(object varChild) => throw new NotImplementedException();
        public object get_accState(object varChild) => throw new NotImplementedException();
        public string get_accHelp(object varChild) => throw new NotImplementedException();
        public int get_accHelpTopic(out string pszHelpFile, object varChild) => throw new NotImplementedException();
        public string get_accKeyboardShortcut(object varChild) => throw new NotImplementedException();
        public object accFocus => throw new NotImplementedException();
        public object accSelection => throw new NotImplementedException();
        public string get_accDefaultAction(object varChild) => throw new NotImplementedException();
        public object Application => throw new NotImplementedException();
        public int Creator => throw new NotImplementedException();
        public bool BuiltIn => throw new NotImplementedException();
        public object Control => throw new NotImplementedException();
        public string DescriptionText { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int Height { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int HelpContextId { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public string HelpFile { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int Id => throw new NotImplementedException();
        public int Index => throw new NotImplementedException();
        public int InstanceId => throw new NotImplementedException();
        public int Left => throw new NotImplementedException();
        public MsoControlOLEUsage OLEUsage { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public string OnAction { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public CommandBar Parent => throw new NotImplementedException();
        public string Parameter { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int Priority { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public string Tag { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public string TooltipText { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int Top => throw new NotImplementedException();
        public MsoControlType Type => throw new NotImplementedException();
        public bool Visible { get => Item.Available; set => Item.Available = value; }
        public int Width { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public bool IsPriorityDropped => throw new NotImplementedException();
    }

    public class StudioBarButton : StudioBarControl, CommandBarButton
    {
        internal StudioBarButton(StudioCommandBar bar, ToolStripItem item) : base(bar, item) { }
        public void CopyFace() => throw new NotImplementedException();
        public void PasteFace() => throw new NotImplementedException();
        public bool BuiltInFace { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int FaceId { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public string ShortcutText { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public MsoButtonState State { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public MsoButtonStyle Style { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public MsoCommandBarButtonHyperlinkType HyperlinkType { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public global::stdole.StdPicture Picture { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public global::stdole.StdPicture Mask { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public event _CommandBarButtonEvents_ClickEventHandler Click { add => throw new NotImplementedException(); remove => throw new NotImplementedException(); }
    }

    public class StudioBarPopup : StudioBarControl, CommandBarPopup
    {
        internal StudioBarPopup(StudioCommandBar bar, ToolStripItem item, StudioCommandBar commandBar) : base(bar, item) { CommandBar = commandBar; }

        public CommandBar CommandBar { get; }
        public CommandBarControls Controls => CommandBar.Controls;
        public MsoOLEMenuGroup OLEMenuGroup { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
    }
}
