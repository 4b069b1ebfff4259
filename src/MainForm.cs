using System.Windows.Forms;

internal sealed partial class MainForm : Form
{
}
