// Stand-in for the management studio's graphical execution plan (the studio is not available
// here): the drawn graph's node, the plan operator behind a drawn node with its properties and
// relative cost, and the plan control that shows the nodes. The studio stand-in in stubs/Studio
// fills them from a plan file; tests may build them directly.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.AnalysisServices.Graphing
{
    /// <summary>A node of a drawn graph: its id in the graph and its name.</summary>
    public class Node
    {
        public Node(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public int ID { get; }
        public string Name { get; }
    }
}

namespace Microsoft.SqlServer.Management.SqlMgmt.ShowPlan
{
    /// <summary>A plan operator (or statement) with its properties and its cost relative to the statement.</summary>
    public class Node : Microsoft.AnalysisServices.Graphing.Node
    {
        public Node(int id, string name, IEnumerable<PropertyValue> properties, double relativeCost) : base(id, name)
        {
            Properties = new PropertyDescriptorCollection(new List<PropertyValue>(properties).ToArray());
            RelativeCost = relativeCost;
        }

        public PropertyDescriptorCollection Properties { get; }
        public double RelativeCost { get; }
    }

    /// <summary>The drawn node of a plan operator; it has the operator's id and name.</summary>
    public class NodeDisplay : Microsoft.AnalysisServices.Graphing.Node
    {
        public NodeDisplay(Node original) : base(original.ID, original.Name)
        {
            NodeOriginal = original;
        }

        public Node NodeOriginal { get; }
    }

    /// <summary>One property of a plan operator, as the properties window shows it; read-only.</summary>
    public class PropertyValue : PropertyDescriptor
    {
        private readonly object value;

        public PropertyValue(string name, object value) : base(name, null)
        {
            this.value = value;
        }

        public override object GetValue(object component) => value;
        public override Type ComponentType => typeof(Node);
        public override bool IsReadOnly => true;
        public override Type PropertyType => value?.GetType() ?? typeof(object);
        public override bool CanResetValue(object component) => false;
        public override void ResetValue(object component) => throw new NotSupportedException();
        public override void SetValue(object component, object value) => throw new NotSupportedException();
        public override bool ShouldSerializeValue(object component) => false;
    }

    /// <summary>The plan view: one box a node, with its name and cost.</summary>
    public class ShowPlanControl : UserControl
    {
        public ShowPlanControl(IList<NodeDisplay> nodes)
        {
            Nodes = nodes;
            var graph = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.White };
            foreach (var node in nodes)
                graph.Controls.Add(new Label
                {
                    Text = node.Name + Environment.NewLine + "Cost: " + node.NodeOriginal.RelativeCost.ToString("P0"),
                    Size = new Size(160, 44), BorderStyle = BorderStyle.FixedSingle, TextAlign = ContentAlignment.MiddleCenter,
                });
            Controls.Add(graph);
        }

        public IList<NodeDisplay> Nodes { get; }
    }
}
