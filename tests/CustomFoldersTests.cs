using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using SSMSToolsPackFeatures.OeCustomFolders;
using Studio;
using Xunit;

public class CustomFoldersTests : IDisposable
{
    private static readonly OeCustomFoldersSettings Settings = OeCustomFoldersSettings.GetDefaultInstance();

    public void Dispose() => Settings.Reset();

    private static string S(int id) => ResourceStrings.GetString(id);

    /// <summary>A stored group: the group element under the attribute names FromXml reads (its writer's template is
    /// hidden), holding the folders as the add-in writes them.</summary>
    private static string Group(string title, bool enabled, params string[] folders) =>
        $"<ItemNode {S(49936)}=\"{title}\" {S(49951)}=\"srv/{title}\" {S(49949)}=\"{enabled}\">" + string.Concat(folders) + "</ItemNode>";

    private static string Folder(string title, int position, ConditionTypeEnum type, string value)
    {
        var folder = new ScriptFolder(title);
        folder.SetTitle(title);
        folder.SetPosition(position);
        folder.SetEnabled(true);
        folder.AddItem(new FolderCondition(type, value));
        return "<" + S(49944) + ">" + folder.BuildReport() + "</" + S(49944) + ">";
    }

    private static readonly string Stored = "<CustomFolders>"
        + Group("Sales", true, Folder("Orders", 1, ConditionTypeEnum.NameStartsWith, "ord"), Folder("Sales schema", 0, ConditionTypeEnum.Schema, "sales"))
        + Group("Stock", false, Folder("Items", 0, ConditionTypeEnum.NameContains, "item")) + "</CustomFolders>";

    /// <summary>The studio with the Object Explorer: server srv, its databases Sales and Stock and their objects.</summary>
    private static TreeNode Explorer(string database)
    {
        var studio = StudioHost.Start();
        studio.LoadObjectExplorer(new[] { "srv", "  Sales", "    dbo.Orders", "    dbo.OrderLines", "    dbo.Customers", "    sales.Orders", "  Stock", "    dbo.Items" });
        studio.ObjectExplorerTree.Nodes[0].Expand();
        return studio.ObjectExplorerTree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == database);
    }

    private static string[] Folders(TreeNode node) =>
        node.Nodes.OfType<FolderNode>().Select(f => ((ExplorerNode)f).DisplayName() + ": " + string.Join(", ", f.Nodes.Cast<TreeNode>().Select(n => n.Text))).ToArray();

    [Fact]
    public void ExpandingADatabaseLaysItsGroupsFoldersFirstInTheirOrderEachHoldingEveryObjectThatMatches()
    {
        Settings.CustomFolders = Stored;
        var sales = Explorer("Sales");

        sales.Expand();
        sales.Collapse();
        sales.Expand();

        Assert.Equal(new[] { "Sales schema: sales.Orders", "Orders: dbo.Orders, dbo.OrderLines, sales.Orders" }, Folders(sales));
        Assert.Equal(6, sales.Nodes.Count);
        var stock = sales.NextNode;
        stock.Expand();
        Assert.Empty(Folders(stock));
    }

    [Fact]
    public void ReloadLaysTheStoredFoldersOverTheOpenNodesAgain()
    {
        var sales = Explorer("Sales");
        sales.Expand();
        Assert.Empty(Folders(sales));

        Settings.CustomFolders = Stored;
        AddinHost.Current.RegisteredFeatures.OfType<CustomFoldersPanel>().Single().ReloadFolders();

        Assert.Equal(2, Folders(sales).Length);
    }

    [Fact]
    public void AGroupIsFoundByItsNameWithItsFoldersAndNoneForAnotherNameOrUnreadableSettings()
    {
        Settings.CustomFolders = Stored;

        var group = CustomFoldersPanel.FindFolderByName("Sales");

        Assert.Equal(new[] { "Sales", "srv/Sales", "True" }, new[] { group.GetTitle(), group.GetDescription(), group.IsEnabled().ToString() });
        Assert.Equal(new[] { "Orders 1 Create PM Support Folder (NameStartsWith: ord)", "Sales schema 0 Create PM Support Folder (Schema: sales)" },
            group.GetItems().Select(f => f.GetTitle() + " " + f.GetPosition() + " " + f.GetItems().Single().Caption));
        Assert.Null(CustomFoldersPanel.FindFolderByName("Budget"));
        Settings.CustomFolders = "<CustomFolders>";
        Assert.Null(CustomFoldersPanel.FindFolderByName("Sales"));
    }

    [Fact]
    public void ConditionsCompareNameOrSchemaIgnoringCaseAndAFolderNotEnabledHoldsNothing()
    {
        var item = new HierarchyTreeNode("Sales.OrderLines", "srv/Sales/Sales.OrderLines");
        bool Match(CustomFolder condition, bool included = true) => condition.Matches(item, included);

        Assert.True(Match(new FolderCondition(ConditionTypeEnum.NameStartsWith, "order")));
        Assert.False(Match(new FolderCondition(ConditionTypeEnum.NameStartsWith, "sales")));
        Assert.True(Match(new FolderCondition(ConditionTypeEnum.NameContains, "LINE")));
        Assert.True(Match(new FolderCondition(ConditionTypeEnum.NameEndsWith, "lines")));
        Assert.True(Match(new FolderCondition(ConditionTypeEnum.Schema, "sales")));
        Assert.False(Match(new FolderCondition(ConditionTypeEnum.Schema, "dbo")));
        Assert.True(Match(new NameValueSetting("SALES", "line")));
        Assert.True(Match(new NameValueSetting("sales", "")));
        Assert.False(Match(new NameValueSetting("dbo", "")));
        Assert.False(Match(new FolderCondition(ConditionTypeEnum.NameContains, "line"), false));
        Assert.False(Match(new NameValueSetting("sales", ""), false));
    }

    [Fact]
    public void EditingAFolderWhileTheFeatureIsOffSaysSo()
    {
        Settings.CustomFolders = Stored;
        var sales = Explorer("Sales");
        sales.Expand();
        Settings.Enabled = false;
        var message = Dialogs.AnswerMessage();

        typeof(TreeView).GetMethod("OnNodeMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(sales.TreeView, new object[] { new TreeNodeMouseClickEventArgs(sales.Nodes[0], MouseButtons.Left, 2, 0, 0) });

        Assert.StartsWith("To create and use custom folders from this menu, please enable", message());
    }
}
