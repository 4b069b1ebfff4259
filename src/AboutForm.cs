using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

/// <summary>
/// The About box: the add-in's name and version.
/// </summary>
internal sealed class AboutForm : Form
{
    public AboutForm()
    {
        AssemblyName name = typeof(AboutForm).Assembly.GetName();
        Label info = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = name.Name + " " + name.Version };
        Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
        Controls.Add(info);
        Controls.Add(ok);

        AcceptButton = ok;
        CancelButton = ok;
        ClientSize = new Size(300, 120);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MinimizeBox = false;
        MaximizeBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "About";
    }
}
