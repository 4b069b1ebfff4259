// Stand-in for the management studio's program entry: parses
// [--addin PATH] [--class NAME] [--server S] [--database D] [--user U] [--results FILE]
// [--group NAME:S1,S2] [--explorer FILE], starts the studio with the add-in and runs the main window.
using System;
using System.Windows.Forms;

namespace Studio
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            string Arg(string name) { var i = Array.IndexOf(args, name); return i >= 0 && i + 1 < args.Length ? args[i + 1] : null; }
            Application.EnableVisualStyles();
            // As the studio does, an add-in command that fails is reported, and the studio goes on.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += (s, e) => MessageBox.Show(e.Exception.Message, "Add-in error");
            var host = StudioHost.Start(Arg("--addin"), Arg("--class") ?? "Connect");
            if (Arg("--server") != null) host.Connect(Arg("--server"), Arg("--database"), Arg("--user"));
            // The first query window opens once the main window shows: Mono leaves one made before without its editor.
            host.MainForm.Shown += (s, e) => { if (Arg("--server") != null) host.NewQuery(); };
            if (Arg("--results") != null) host.Results = System.IO.File.ReadAllText(Arg("--results"));
            var group = Arg("--group")?.Split(':');
            if (group != null) host.AddServerGroup(group[0], group[1].Split(','));
            if (Arg("--explorer") != null) host.LoadObjectExplorer(System.IO.File.ReadAllLines(Arg("--explorer")));
            Application.Run(host.MainForm);
        }
    }
}
