// Stand-in for the management studio's query editor services the Editor+ commands reach (the
// studio is not available here): the frame and connection of a query window's tab and the
// active editor control.
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

namespace Studio
{
    public partial class StudioHost
    {
        public object GetWindowFrame(Window window) => (window as StudioWindow)?.Frame;

        public UIConnectionInfo GetFrameConnection(object frame) => QueryWindows.FirstOrDefault(w => w.Frame == frame)?.Connection;

        public Control ActiveEditorControl => ActiveQueryWindow?.Editor;
    }
}
