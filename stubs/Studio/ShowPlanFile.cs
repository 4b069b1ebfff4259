// Stand-in for the management studio's opening of a saved execution plan (a .sqlplan file of
// showplan XML): File › Open Execution Plan... reads each statement and each of its operators
// into a graph node with its properties and shows them in a new document window, whose Object
// is the plan control; the window-created event tells the add-in.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.SqlServer.Management.SqlMgmt.ShowPlan;

namespace Studio
{
    public static class ShowPlanFile
    {
        private static readonly XNamespace Ns = "http://schemas.microsoft.com/sqlserver/2004/07/showplan";

        public static StudioWindow OpenPlan(this StudioHost host, string path) => host.OpenPlan(Path.GetFileName(path), Read(path));

        /// <summary>Opens a plan window on the nodes and raises the window-created event for it.</summary>
        public static StudioWindow OpenPlan(this StudioHost host, string name, IList<NodeDisplay> nodes)
        {
            var w = host.Open(null, name, "");
            var plan = new ShowPlanControl(nodes) { Dock = DockStyle.Fill };
            w.Page.Controls.Add(plan);
            plan.BringToFront();
            host.EventsObject.RaiseWindowCreated(w);
            return w;
        }

        internal static void OpenPlanDialog(this StudioHost host)
        {
            using (var dialog = new OpenFileDialog { Filter = "Execution plans (*.sqlplan)|*.sqlplan|All files (*.*)|*.*" })
                if (dialog.ShowDialog(host.MainForm) == DialogResult.OK) host.OpenPlan(dialog.FileName);
        }

        /// <summary>A node a statement (named by its type) and a node an operator (named by its physical operator), ids in
        /// document order. Properties: the attributes of the element and of its child elements, and of an operator's
        /// run-time counters; numbers and booleans typed. Cost: the subtree cost over the statement's.</summary>
        public static IList<NodeDisplay> Read(string path)
        {
            var nodes = new List<NodeDisplay>();
            foreach (var statement in XDocument.Load(path).Descendants(Ns + "StmtSimple"))
            {
                var total = Number(statement, "StatementSubTreeCost");
                nodes.Add(Node(nodes.Count, statement, "StatementType", 1, statement.Elements()));
                foreach (var op in statement.Descendants(Ns + "RelOp"))
                    nodes.Add(Node(nodes.Count, op, "PhysicalOp", Number(op, "EstimatedTotalSubtreeCost") / total,
                        op.Elements().Concat(op.Elements(Ns + "RunTimeInformation").Elements())));
            }
            return nodes;
        }

        private static NodeDisplay Node(int id, XElement element, string nameAttribute, double cost, IEnumerable<XElement> parts) =>
            new NodeDisplay(new Node(id, (string)element.Attribute(nameAttribute), new[] { element }.Concat(parts)
                .SelectMany(e => e.Attributes()).Select(a => new PropertyValue(a.Name.LocalName, Value(a.Value))), cost));

        private static double Number(XElement element, string attribute) =>
            double.Parse((string)element.Attribute(attribute) ?? "0", CultureInfo.InvariantCulture);

        private static object Value(string text) =>
            bool.TryParse(text, out var flag) ? flag
            : double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number) ? number
            : (object)text;
    }
}
