// Stand-in for the management studio's program entry: parses
// [--addin PATH] [--class NAME] [--server S] [--database D] [--user U], starts the studio with the
// add-in and runs the main window.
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
            var host = StudioHost.Start(Arg("--addin"), Arg("--class") ?? "Connect", Arg("--server"), Arg("--database"), Arg("--user"));
            // As the studio does, an exception that reaches the message loop is reported, not fatal.
            Application.ThreadException += (s, e) => host.StatusLabel.Text = "Error: " + e.Exception.Message;
            Application.Run(host.MainForm);
        }
    }
}
