// Stand-in for the Visual Studio platform's document tab visuals (the platform is not available
// here): the tab item of a view, the dock target that holds the tab strip and the tab strip panel.
// The add-in walks them with WPF's VisualTreeHelper to colour a tab's border. The tab item is a
// plain DependencyObject (WindowsBase, which Mono has), so that the add-in's classes that hold one
// still load under Mono; the studio stand-in has no WPF tabs and creates none of them.
using System.Windows;
using System.Windows.Controls;

namespace Microsoft.VisualStudio.PlatformUI.Shell.Controls
{
    public class GroupControlTabItem : DependencyObject
    {
        /// <summary>The View the tab shows.</summary>
        public object DataContext { get; set; }
    }

    public class DockTarget : Border
    {
    }

    public class ReorderTabPanel : Panel
    {
    }
}
