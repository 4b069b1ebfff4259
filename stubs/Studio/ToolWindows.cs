// Stand-in for the management studio's tool windows (EnvDTE80.Window2 from
// Windows2.CreateToolWindow2, the studio is not available here): a panel docked at the right of
// the main window, with the caption on top and the add-in's control below it, hidden until the
// add-in shows it. Members the add-in calls work; every other member throws.
using System;
using EnvDTE;
using EnvDTE80;
using Forms = System.Windows.Forms;

namespace Studio
{
    public class StudioToolWindow : Window2
    {
        private bool visible;

        /// <summary>Creates the class of the assembly file as the window's control.</summary>
        internal StudioToolWindow(StudioHost host, string assemblyPath, string className, string caption)
        {
            Control = (Forms.Control)Activator.CreateInstance(System.Reflection.Assembly.LoadFrom(assemblyPath).GetType(className, true), true);
            Control.Dock = Forms.DockStyle.Fill;
            Panel = new Forms.Panel { Dock = Forms.DockStyle.Right, Width = 320, Visible = false };
            Panel.Controls.Add(Control);
            Panel.Controls.Add(new Forms.Label { Text = caption, Dock = Forms.DockStyle.Top, BackColor = System.Drawing.SystemColors.ActiveCaption });
            host.MainForm.Controls.Add(Panel);
            // Docked after the menu, toolbar and status strip, before the query tabs fill the rest.
            host.MainForm.Controls.SetChildIndex(Panel, 1);
        }

        public Forms.Panel Panel { get; }
        /// <summary>The add-in's control, as handed back through ControlObject.</summary>
        public Forms.Control Control { get; }

        public bool Visible
        {
            get => visible;
            set => Panel.Visible = visible = value;
        }
        public string Caption { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public string Kind => throw new NotImplementedException();
        public vsWindowType Type => throw new NotImplementedException();
        public string ObjectKind => throw new NotImplementedException();
        public IntPtr HWnd => throw new NotImplementedException();
        public void Activate() => throw new NotImplementedException();
        public void SetFocus() => throw new NotImplementedException();
        public void SetKind(vsWindowType eKind) => throw new NotImplementedException();
        public void Detach() => throw new NotImplementedException();
        public void Attach(IntPtr lWindowHandle) => throw new NotImplementedException();
        public void Close(vsSaveChanges SaveChanges) => throw new NotImplementedException();
        public void SetSelectionContainer(ref object[] Objects) => throw new NotImplementedException();
        public void SetTabPicture(object Picture) => throw new NotImplementedException();
        public Windows Collection => throw new NotImplementedException();
        public int Left { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int Top { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int Width { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int Height { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public vsWindowState WindowState { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public LinkedWindows LinkedWindows => throw new NotImplementedException();
        public Window LinkedWindowFrame => throw new NotImplementedException();
        public object Object => throw new NotImplementedException();
        public object get_DocumentData(string bstrWhichData) => throw new NotImplementedException();
        public ProjectItem ProjectItem => throw new NotImplementedException();
        public Project Project => throw new NotImplementedException();
        public DTE DTE => throw new NotImplementedException();
        public Document Document => throw new NotImplementedException();
        public object Selection => throw new NotImplementedException();
        public bool Linkable { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public bool IsFloating { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public bool AutoHides { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public ContextAttributes ContextAttributes => throw new NotImplementedException();
        public object CommandBars => throw new NotImplementedException();
    }
}
