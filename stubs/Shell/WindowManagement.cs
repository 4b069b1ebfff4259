// Stand-in for the Visual Studio platform's window-management types that an add-in reaches
// behind a document window (the platform is not available here): the frame of a document tab,
// its title object and the base class of the shell's EnvDTE window objects. The studio stand-in
// in stubs/Studio creates one frame per query tab and listens to TitleChanged to set the tab text.
using System;

namespace Microsoft.VisualStudio.Platform.WindowManagement
{
    public class WindowFrame
    {
        public WindowFrame(PlatformUI.Shell.View view) { FrameView = view; }

        public PlatformUI.Shell.View FrameView { get; }
    }

    public class WindowFrameTitle
    {
        private string title;

        public string Title { get => title; set { title = value; TitleChanged?.Invoke(this, EventArgs.Empty); } }

        public string AnnotatedTitle { get; set; }

        /// <summary>Raised when Title is set; the studio shows the new title on the tab.</summary>
        public event EventHandler TitleChanged;

        public override string ToString() => Title;
    }
}

namespace Microsoft.VisualStudio.Platform.WindowManagement.DTE
{
    /// <summary>Base class of the shell's EnvDTE.Window objects.</summary>
    public abstract class WindowBase
    {
    }
}
