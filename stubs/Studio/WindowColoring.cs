// Stand-in for the parts of the management studio that window colouring reaches (the studio is
// not available here): the Registered Servers tool window as the automation object whose
// activation the studio reports through WindowActivated, and the text view and connection of the
// query windows' documents.
using System.Linq;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.VisualStudio.TextManager.Interop;

namespace Studio
{
    public partial class StudioHost
    {
        /// <summary>The Registered Servers tool window; showing it activates it.</summary>
        public StudioWindow RegisteredServersWindow { get; private set; }

        public IVsTextView ActiveTextView => ActiveQueryWindow?.TextView;

        public Document GetDocument(IVsTextView view) => QueryWindows.FirstOrDefault(w => w.TextView == view)?.Document;

        public UIConnectionInfo GetConnection(Document document) =>
            QueryWindows.FirstOrDefault(w => w.Document == document && !string.IsNullOrEmpty(w.Connection?.ServerName))?.Connection;

        /// <summary>Shows the Registered Servers window, as a click on it does.</summary>
        public void ShowToolWindow(string caption)
        {
            registeredServers.Parent.Visible = true;
            EventsObject.RaiseWindowActivated(RegisteredServersWindow, ActiveQueryWindow);
        }

        private void AddToolWindows()
        {
            RegisteredServersWindow = new StudioWindow(this, typeof(Microsoft.SqlServer.Management.RegisteredServers.RegisteredServersToolWindow).GUID.ToString("B").ToUpper());
        }
    }
}
