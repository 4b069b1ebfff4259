using Microsoft.VisualStudio.Platform.WindowManagement;

// WindowColoringHelper names two types of features whose files do not build yet: the Editor+
// package (PostSharpAspectHost) and the custom folders' node (ExplorerNode). These stand in for
// them until those files join the build; delete this file then.
internal partial class ExplorerNode : System.Windows.Forms.TreeNode
{
}

public class PostSharpAspectHost
{
    public static void SetFrameCaption(WindowFrame frame, string caller)
    {
    }
}
