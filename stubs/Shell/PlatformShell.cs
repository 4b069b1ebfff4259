// Stand-in for the Visual Studio platform's docking view model (the platform is not available
// here): the views of the document tabs, the group that holds them, the view manager that knows
// the active one and the dock operation that moves a tab. The studio stand-in in stubs/Studio
// keeps one View per query tab and follows SelectedElementChanged and ChildrenMoved.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.VisualStudio.PlatformUI.Shell
{
    public class ViewElement
    {
        public ViewGroup Parent { get; set; }
    }

    public class ViewGroup : ViewElement
    {
        private ViewElement selected;

        /// <summary>The views in tab order; the studio keeps it in step with its tabs.</summary>
        public List<ViewElement> Children { get; } = new List<ViewElement>();

        public ReadOnlyCollection<ViewElement> VisibleChildren => Children.AsReadOnly();

        public ViewElement SelectedElement
        {
            get => selected;
            set { if (selected == value) return; selected = value; SelectedElementChanged?.Invoke(this, EventArgs.Empty); }
        }

        public event EventHandler SelectedElementChanged;

        /// <summary>Raised after DockOperations.MoveTab has reordered Children.</summary>
        public event EventHandler ChildrenMoved;

        internal void OnChildrenMoved() => ChildrenMoved?.Invoke(this, EventArgs.Empty);
    }

    public class View : ViewElement
    {
        /// <summary>A WindowFrameTitle for document tabs.</summary>
        public object Title { get; set; }

        public object Content { get; set; }
    }

    public class ViewManager
    {
        public static ViewManager Instance { get; } = new ViewManager();

        public View ActiveView { get; set; }
    }

    public static class DockOperations
    {
        /// <summary>Moves the view to the index (clamped) among its group's children.</summary>
        public static void MoveTab(ViewElement view, int index)
        {
            var group = view.Parent;
            group.Children.Remove(view);
            group.Children.Insert(Math.Max(0, Math.Min(index, group.Children.Count)), view);
            group.OnChildrenMoved();
        }
    }
}
