/*
 * Builds the rule-analysis view for an execution plan. Show turns each plan node into a clickable
 * hit-list item and a name/value property table, passes the tables through the RuleRunner, and
 * docks a filter box above the resulting bar list. Show must run before anything else, because it
 * stores the runner, host control, nodes and bar list that the click and filter handlers read
 * later. A click opens one shared draggable panel in the host control, found by name or created
 * once. A filter change rebuilds the tables, narrows them by a catalog property name or an exact
 * property value, and reloads the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.SqlMgmt.ShowPlan;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using GraphNode = Microsoft.AnalysisServices.Graphing.Node;

/// <summary>
///     Maps show plan nodes to their property values.
/// </summary>
internal sealed class ShowPlanNodeMapper
{
    /// <summary>
    /// Set by Show and reused by OnFilterChanged, so a filtered list is routed by the same runner
    /// as the first load.
    /// </summary>
    private RuleRunner ruleRunner;

    private PlanFilterControl filterControl;

    /// <summary>
    /// The plan nodes given to Show; the click handler searches them by ID, and the filter handler
    /// rebuilds property tables from them on each change.
    /// </summary>
    private IList<NodeDisplay> nodes;

    /// <summary>
    /// Host control that receives the filter, the bar list and the shared draggable panel.
    /// </summary>
    private Control planControl;

    /// <summary>
    /// Created once per Show from the thumbnail items; later loads replace its data but keep the
    /// same items.
    /// </summary>
    private BarListControl barList;

    [DebuggerAspectGeneratedCode]
    static ShowPlanNodeMapper()
    {
        // Sets up the aspect objects before any instance exists, since every wrapped method below
        // calls OnEntry, OnException and OnExit on them.
        ShowPlanNodeMapperAspects.Initialize();
    }

    /// <summary>
    ///     Runs the rules over the plan's nodes and shows, in the plan control, the hit list with one
    ///     item a node and the property filter; a click on an item shows the node's warnings.
    /// </summary>
    internal void Show(RuleRunner rules, Control control, IList<NodeDisplay> planNodes)
    {
        this.ruleRunner = rules;
        this.planControl = control;
        this.nodes = planNodes;
        // One thumbnail per node, in node order; the loop index i is passed along with the node's
        // ID and name.
        List<ThumbnailControl> items = new List<ThumbnailControl>();
        for (int i = 0; i < planNodes.Count; i++)
        {
            ThumbnailControl item = new ThumbnailControl(null, ((GraphNode) planNodes[i]).ID, i, ((GraphNode) planNodes[i]).Name);
            item.AddClicked(this.OnItemClicked);
            items.Add(item);
        }

        PlanFilterControl filter = new PlanFilterControl();
        filter.Dock = DockStyle.Top;
        filter.AddTextChanged(this.OnFilterChanged);
        // Stored through the setter so that OnFilterChanged can later write the match count into
        // the same control.
        this.SetFilterControl(filter);
        this.barList = new BarListControl(items);
        control.Controls.Add(filter);
        control.Controls.Add(this.barList);
        // The first load covers every node with no filter applied: each node becomes a property
        // table and the runner routes the full list to the bar list.
        this.barList.LoadData(rules.RouteItems(planNodes.Select(this.BuildNodeData).ToList()));
    }

    /// <summary>
    ///     Selects the clicked item in the hit list and shows its node's warnings in the panel.
    /// </summary>
    private void OnItemClicked(object sender, NodeClickedEventArgs e)
    {
        ThumbnailControl item = (ThumbnailControl) sender;
        IdFilter filter = new IdFilter();
        filter.Id = e;
        // First throws if no node has the clicked ID, so the clicked item must come from the nodes
        // given to Show.
        NodeDisplay node = this.nodes.First(filter.MatchesId);
        // Items are refreshed before the clicked one is processed, so the previous selection is
        // reset first.
        this.barList.RefreshItems();
        this.barList.ProcessItem(item);
        // Passing true means the first click creates the panel; later clicks find the same panel
        // by name and reuse it.
        DraggablePanel panel = this.GetOrCreatePanel(this.planControl, true);
        panel.SetTitle(((GraphNode) node.NodeOriginal).Name);
        panel.LoadItems(item.Items);
        panel.BringToFront();
    }

    /// <summary>
    ///     Shows the analysis of the nodes that pass the filter: a picked property keeps the nodes
    ///     that have it, a typed value the nodes with a property of that value, the wildcard all.
    /// </summary>
    private void OnFilterChanged(object sender, FilterChangedEventArgs e)
    {
        ValueFilter filter = new ValueFilter();
        filter.Expected = e;
        filter.Owner = this;
        filter.Predicate = filter.MatchesText;
        filter.Builder = filter.BuildNode;
        // By default every node is kept. Its table is built here, before the lookup, so the
        // typed-value branch can search the built tables.
        IList<PlanNodeData> states = this.nodes.Select(filter.Builder).ToList();
        // Catalog entries are matched by exact pattern text; a match switches to filtering by
        // property name instead of by value.
        FilterProperty entry = FilterPropertyCatalog.Entries.FirstOrDefault(filter.Predicate);
        if (entry != null)
        {
            NameFilter nameFilter = new NameFilter();
            nameFilter.Key = entry;
            // Pairs each node with each of its properties, keeps the pairs whose property name
            // equals the entry's name, and takes the node back out. Distinct leaves each node in
            // once even if several of its properties match.
            states = this.nodes
                .SelectMany(NodePropertySelectors.PropertySelector ?? (NodePropertySelectors.PropertySelector = NodePropertySelectors.Instance.GetProperties),
                    NodePropertySelectors.PairSelector ?? (NodePropertySelectors.PairSelector = NodePropertySelectors.Instance.CreatePair))
                .Where(nameFilter.MatchesName)
                .Select(pair => pair.First())
                .Distinct()
                .Select(filter.Builder)
                .ToList();
        }
        else if (e.GetKind() == 2)
        {
            // Kind 2 keeps a node only if some property value equals the typed text exactly, not
            // as a substring. Any other kind with no catalog match leaves all nodes in.
            states = states.Where(state => state.GetProperties().ContainsValue(e.GetText())).ToList();
        }

        // The reloaded list and the count shown in the filter box come from the same states list,
        // so they always agree.
        this.barList.LoadData(this.ruleRunner.RouteItems(states));
        this.GetFilterControl().SetDisplayText(states.Count.ToString());
    }

    /// <summary>
    ///     Gets the filter control.
    /// </summary>
    internal PlanFilterControl GetFilterControl()
    {
        PlanFilterControl result = null;
        Arguments arguments = Arguments.Empty;
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        // OnEntry runs before the body and OnExit in the finally block, so an exit call follows
        // every entry call, even when an exception is rethrown.
        ShowPlanNodeMapperAspects.GetFilterControlAspect.OnEntry(args);
        try
        {
            result = this.filterControl;
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            ShowPlanNodeMapperAspects.GetFilterControlAspect.OnException(args);
            // Continue and Return swallow the exception, and the method returns the default null.
            // ThrowException throws whatever exception the aspect left in args. Any other
            // behaviour rethrows the original exception with its stack trace.
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    break;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            ShowPlanNodeMapperAspects.GetFilterControlAspect.OnExit(args);
        }

        return result;
    }

    /// <summary>
    ///     Sets the filter control.
    /// </summary>
    private void SetFilterControl(PlanFilterControl control)
    {
        Arguments<PlanFilterControl> arguments = new Arguments<PlanFilterControl>();
        arguments.Arg0 = control;
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        ShowPlanNodeMapperAspects.SetFilterControlAspect.OnEntry(args);
        try
        {
            this.filterControl = control;
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            ShowPlanNodeMapperAspects.SetFilterControlAspect.OnException(args);
            switch (args.FlowBehavior)
            {
                // A swallowed exception leaves the filter control unchanged.
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            ShowPlanNodeMapperAspects.SetFilterControlAspect.OnExit(args);
        }
    }

    /// <summary>
    ///     Collects the properties of a plan node into a name/value table.
    /// </summary>
    private PlanNodeData BuildNodeData(NodeDisplay node)
    {
        PlanNodeData result = null;
        Arguments<NodeDisplay> arguments = new Arguments<NodeDisplay>();
        arguments.Arg0 = node;
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        ShowPlanNodeMapperAspects.BuildNodeDataAspect.OnEntry(args);
        try
        {
            PlanNodeData data = new PlanNodeData();
            // The dictionary starts with room for every property, plus the relative-cost entry
            // that is added after the loop.
            data.SetProperties(
                new Dictionary<string, string>(
                    node.NodeOriginal.Properties.Count));
            data.SetId(((GraphNode) node).ID);
            data.SetName(((GraphNode) node).Name);
            // The counter starts at a value read through EmbeddedResourceReader and grows on every
            // property, not only on repeats, so a suffix shows how far into the list the repeated
            // name was found.
            int counter = EmbeddedResourceReader.GetIntValue(0);

            foreach (PropertyDescriptor prop in node.NodeOriginal.Properties.OfType<PropertyDescriptor>())
            {
                // A property name that is already in the table gets a resource-string separator
                // and the counter appended. If that suffixed name is also taken, Add throws and
                // the aspect's flow behaviour decides the outcome.
                string name = data.GetProperties().ContainsKey(prop.Name)
                    ? prop.Name + ResourceStrings.GetString(11841) + counter
                    : prop.Name;
                data.GetProperties().Add(name, this.FormatValue(prop.GetValue(node.NodeOriginal)));
                counter += EmbeddedResourceReader.GetIntValue(1);
            }

            // The indexer is used here instead of Add, so this key overwrites any property of the
            // same name rather than throwing.
            data.GetProperties()[ResourceStrings.GetString(11855)] =
                node.NodeOriginal.RelativeCost.ToString();
            // When an aspect swallows an exception, result stays null and a null entry reaches the
            // caller's list.
            result = data;
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            ShowPlanNodeMapperAspects.BuildNodeDataAspect.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    break;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            ShowPlanNodeMapperAspects.BuildNodeDataAspect.OnExit(args);
        }

        return result;
    }

    /// <summary>
    ///     Converts object to string.
    /// </summary>
    /// <param name="objectValue">
    ///     object to convert to string.
    /// </param>
    /// <returns>
    ///     string representation of object.
    /// </returns>
    private string FormatValue(object objectValue)
    {
        string result = null;
        Arguments<object> arguments = new Arguments<object>();
        arguments.Arg0 = objectValue;
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        ShowPlanNodeMapperAspects.FormatValueAspect.OnEntry(args);
        try
        {
            // A null property value becomes an empty string, so every table value is a string.
            if (objectValue == null)
            {
                result = "";
            }
            else if (objectValue.GetType() == typeof(string)
                     || objectValue.GetType() == typeof(int)
                     || objectValue.GetType() == typeof(long)
                     || objectValue.GetType() == typeof(short))
            {
                // An exact type test is used here: these four types are printed as they are and
                // are never re-parsed.
                result = objectValue.ToString();
            }
            else
            {
                double doubleValue;
                // Any other value is printed, then parsed as a double with number styles read from
                // a resource and the current culture's format. An enum value such as a name fails
                // the parse and is kept as printed text.
                if (double.TryParse(objectValue.ToString(),
                    (NumberStyles) EmbeddedResourceReader.GetIntValue(103),
                    NumberFormatInfo.CurrentInfo,
                    out doubleValue))
                {
                    // A successful parse is printed again in the current culture, so number types
                    // outside the four above come out in the double form of their value.
                    result = doubleValue.ToString(CultureInfo.CurrentCulture);
                }
                else
                {
                    result = objectValue.ToString();
                }
            }
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            ShowPlanNodeMapperAspects.FormatValueAspect.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    break;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            ShowPlanNodeMapperAspects.FormatValueAspect.OnExit(args);
        }

        return result;
    }

    /// <summary>
    ///     Gets the <see cref="DraggablePanel" /> for the specified <paramref name="targetControl" />. Creates one if
    ///     <paramref name="createIfMissing" /> is set.
    /// </summary>
    /// <param name="targetControl">Control to get the panel out of.</param>
    /// <param name="createIfMissing">If set and the <paramref name="targetControl" /> doesn't have one, create an instance of it.</param>
    /// <returns>
    ///     The panel, or null when there is none and none was created.
    /// </returns>
    private DraggablePanel GetOrCreatePanel(
        Control targetControl,
        bool createIfMissing)
    {
        DraggablePanel result = null;
        Arguments<Control, bool> arguments =
            new Arguments<Control, bool>();
        arguments.Arg0 = targetControl;
        arguments.Arg1 = createIfMissing;
        MethodExecutionArgs args =
            new MethodExecutionArgs(null, arguments);
        ShowPlanNodeMapperAspects.GetOrCreatePanelAspect.OnEntry(args);
        try
        {
            DraggablePanel panel;
            // The ControlCollection string indexer looks a child up by name and gives null when
            // none exists, which makes the later null check work.
            panel = targetControl.Controls[ResourceStrings.GetString(12045)] as DraggablePanel;
            if (panel == null && createIfMissing)
            {
                panel = new DraggablePanel();
                // The panel gets the same lookup name, so later calls find it and no second panel
                // is added.
                panel.Name = ResourceStrings.GetString(12045);
                targetControl.Controls.Add(panel);
            }

            if (panel != null)
            {
                // The position is reset on every call, including for a panel that already exists,
                // so a panel the user dragged away moves back when it is requested again.
                panel.Location = new Point(EmbeddedResourceReader.GetIntValue(1), EmbeddedResourceReader.GetIntValue(235));
            }

            result = panel;
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            ShowPlanNodeMapperAspects.GetOrCreatePanelAspect.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    break;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            ShowPlanNodeMapperAspects.GetOrCreatePanelAspect.OnExit(args);
        }

        return result;
    }

    [Serializable]
    private sealed class NodePropertySelectors
    {
        /// <summary>
        /// Cached delegates: they are built once from Instance on first use in OnFilterChanged and
        /// reused by later filter changes.
        /// </summary>
        public static Func<NodeDisplay, IEnumerable<PropertyDescriptor>> PropertySelector;

        public static Func<NodeDisplay, PropertyDescriptor,
            NodePropertyPair<NodeDisplay, PropertyDescriptor>>
            PairSelector;

        /// <summary>
        /// Single shared instance that the cached delegates are bound to.
        /// </summary>
        public static readonly NodePropertySelectors Instance = new NodePropertySelectors();

        internal IEnumerable<PropertyDescriptor> GetProperties(NodeDisplay node)
        {
            // The typed range variable makes the query cast every item to PropertyDescriptor, so
            // an item of another type throws here. BuildNodeData's OfType skips such items
            // instead.
            return from PropertyDescriptor prop in node.NodeOriginal.Properties
                select prop;
        }

        internal NodePropertyPair<NodeDisplay, PropertyDescriptor> CreatePair(NodeDisplay node, PropertyDescriptor prop)
        {
            return new NodePropertyPair<NodeDisplay, PropertyDescriptor>(node, prop);
        }
    }

    /// <summary>
    /// Carries the filter's arguments and the owning mapper into filter and builder delegates.
    /// </summary>
    private sealed class ValueFilter
    {
        public FilterChangedEventArgs Expected;

        public ShowPlanNodeMapper Owner;

        /// <summary>
        /// Predicate and Builder are set by OnFilterChanged to this object's own methods, so both
        /// read the same Expected text and Owner.
        /// </summary>
        public Func<FilterProperty, bool> Predicate;

        public Func<NodeDisplay, PlanNodeData> Builder;

        internal bool MatchesText(FilterProperty prop)
        {
            // A filter property matches when its pattern equals the filter text.
            return prop.GetPattern() == Expected.GetText();
        }

        internal PlanNodeData BuildNode(NodeDisplay node)
        {
            return Owner.BuildNodeData(node);
        }
    }

    private sealed class NameFilter
    {
        public FilterProperty Key;

        internal bool MatchesName(NodePropertyPair<NodeDisplay, PropertyDescriptor> pair)
        {
            // Ordinal, case-sensitive comparison of the property's name with the catalog entry's
            // name.
            return pair.Second().Name == Key.GetName();
        }
    }

    private sealed class IdFilter
    {
        public NodeClickedEventArgs Id;

        internal bool MatchesId(NodeDisplay node)
        {
            // The node ID is compared against the clicked item's node id.
            return ((GraphNode) node.NodeOriginal).ID == Id.GetNodeId();
        }
    }
}
