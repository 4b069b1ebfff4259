// Stand-in for the management studio's command table (EnvDTE): the commands collection the
// add-in adds its named commands to, and the commands with their menu controls and key
// bindings. Members the add-in calls work; every other member throws.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;

namespace Studio
{
    public class StudioCommands : Commands2
    {
        internal List<StudioCommand> All { get; } = new List<StudioCommand>();

        internal StudioCommand Find(string name) => All.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));

        internal StudioCommand Add(string name, string buttonText, string tooltip)
        {
            if (Find(name) != null) throw new ArgumentException("A command named " + name + " already exists.");
            var c = new StudioCommand(name, buttonText, tooltip);
            All.Add(c);
            return c;
        }

        public Command AddNamedCommand2(AddIn AddInInstance, string Name, string ButtonText, string Tooltip, bool MSOButton, object Bitmap, ref object[] ContextUIGUIDs, int vsCommandStatusValue, int CommandStyleFlags, vsCommandControlType ControlType)
            => Add(AddInInstance.ProgID + "." + Name, ButtonText, Tooltip);

        public Command Item(object index, int ID = -1) => Find(index as string) ?? throw new ArgumentException("No command named " + index + ".");
        public void Add(string Guid, int ID, ref object Control) => throw new NotImplementedException();
        public void Raise(string Guid, int ID, ref object CustomIn, ref object CustomOut) => throw new NotImplementedException();
        public void CommandInfo(object CommandBarControl, out string Guid, out int ID) => throw new NotImplementedException();
        public global::System.Collections.IEnumerator GetEnumerator() => throw new NotImplementedException();
        public Command AddNamedCommand(AddIn AddInInstance, string Name, string ButtonText, string Tooltip, bool MSOButton, int Bitmap, ref object[] ContextUIGUIDs, int vsCommandDisabledFlagsValue) => throw new NotImplementedException();
        public object AddCommandBar(string Name, vsCommandBarType Type, object CommandBarParent, int Position) => throw new NotImplementedException();
        public void RemoveCommandBar(object CommandBar) => throw new NotImplementedException();
        public void UpdateCommandUI(bool PerformImmediately) => throw new NotImplementedException();
        public DTE DTE => throw new NotImplementedException();
        public DTE Parent => throw new NotImplementedException();
        public int Count => throw new NotImplementedException();
    }

    public class StudioCommand : Command
    {
        private object[] bindings = new object[0];

        internal StudioCommand(string name, string buttonText, string tooltip)
        {
            Name = name; ButtonText = buttonText; Tooltip = tooltip;
        }

        internal string ButtonText { get; }
        internal string Tooltip { get; }
        /// <summary>The key sequences of Bindings: one key or a two-key chord each.</summary>
        internal List<Keys[]> KeySequences { get; } = new List<Keys[]>();
        /// <summary>The menu items of the command, which show the first binding.</summary>
        internal List<ToolStripMenuItem> MenuItems { get; } = new List<ToolStripMenuItem>();
        /// <summary>A studio command: runs with the cancel flag of BeforeExecute, between the command events of EventGuid/EventId.</summary>
        internal Action<bool> Builtin;
        internal string EventGuid;
        internal int EventId;

        public string Name { get; }

        /// <summary>Strings such as "Global::Ctrl+K, Ctrl+R"; the scope is ignored, the keys work in the whole main window.</summary>
        public object Bindings
        {
            get => bindings;
            set
            {
                bindings = value as object[] ?? new[] { value };
                KeySequences.Clear();
                foreach (string b in bindings) KeySequences.Add(b.Substring(b.IndexOf("::", StringComparison.Ordinal) + 2).Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries).Select(ParseKey).ToArray());
                foreach (var m in MenuItems) m.ShortcutKeyDisplayString = ShortcutText;
            }
        }

        /// <summary>Adds a button for the command to a command bar at the 1-based position (clamped to the end).</summary>
        public object AddControl(object Owner, int Position = 1) => ((StudioCommandBar)Owner).AddButton(this, Position);

        /// <summary>The text after "::" of the first binding, for the menus.</summary>
        internal string ShortcutText => bindings.Length == 0 ? null : ((string)bindings[0]).Substring(((string)bindings[0]).IndexOf("::", StringComparison.Ordinal) + 2);

        private static readonly Dictionary<string, Keys> Names = new Dictionary<string, Keys>(StringComparer.OrdinalIgnoreCase)
        {
            ["Ctrl"] = Keys.Control, ["Shift"] = Keys.Shift, ["Alt"] = Keys.Alt,
            ["Del"] = Keys.Delete, ["Ins"] = Keys.Insert, ["Esc"] = Keys.Escape,
            ["PgUp"] = Keys.PageUp, ["PgDn"] = Keys.PageDown, ["Bkspce"] = Keys.Back,
            ["/"] = Keys.OemQuestion, ["."] = Keys.OemPeriod, [","] = Keys.Oemcomma,
            ["-"] = Keys.OemMinus, ["="] = Keys.Oemplus, [";"] = Keys.OemSemicolon,
            ["'"] = Keys.OemQuotes, ["["] = Keys.OemOpenBrackets, ["]"] = Keys.OemCloseBrackets,
            ["\\"] = Keys.OemPipe, ["`"] = Keys.Oemtilde,
        };

        /// <summary>"Ctrl+Shift+K" → Keys.Control | Keys.Shift | Keys.K.</summary>
        public static Keys ParseKey(string text)
        {
            var k = Keys.None;
            foreach (var part in text.Trim().Split(new[] { '+' }, StringSplitOptions.RemoveEmptyEntries))
                k |= Names.TryGetValue(part, out var n) ? n
                    : part.Length == 1 && char.IsDigit(part[0]) ? (Keys)Enum.Parse(typeof(Keys), "D" + part)
                    : (Keys)Enum.Parse(typeof(Keys), part, true);
            return k;
        }
        public void Delete() => throw new NotImplementedException();
        public Commands Collection => throw new NotImplementedException();
        public DTE DTE => throw new NotImplementedException();
        public string Guid => EventGuid;
        public int ID => EventId;
        public bool IsAvailable => throw new NotImplementedException();
        public string LocalizedName => throw new NotImplementedException();
    }
}
