using EnvDTE80;

/// <summary>The host's DTE object and query editor, for the classes that hold no reference to the host.</summary>
public static class ShellServices
{
    public static DTE2 Dte
    {
        get { return AddinHost.Current.Dte; }
    }

    public static QueryEditorService QueryEditor
    {
        get { return AddinHost.Current.QueryEditor; }
    }
}
