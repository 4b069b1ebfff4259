/// <summary>The host's editor services, for the classes that hold no reference to the host.</summary>
public static class DiagnosticsHost
{
    public static EditorState EditorState
    {
        get { return AddinHost.Current.EditorState; }
    }

    public static ActiveDocumentSource ActiveDocumentSource
    {
        get { return AddinHost.Current.ActiveDocumentSource; }
    }

    public static GridFinder GridFinder
    {
        get { return AddinHost.Current.GridFinder; }
    }
}
