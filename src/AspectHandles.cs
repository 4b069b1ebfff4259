/// <summary>
/// The aspect instances that the woven methods of one class call, one field a method. The class's
/// static constructor calls Initialize before any of them runs.
/// </summary>
internal static class DerivedTableColumnVisitorAspects
{
    public static ExceptionHandlingAspect GetColumnsAspect;
    public static ExceptionHandlingAspect SetColumnsAspect;
    public static ExceptionHandlingAspect ConstructorAspect;
    public static ExceptionHandlingAspect VisitBinaryQueryExpressionAspect;
    public static ExceptionHandlingAspect VisitQuerySpecificationAspect;

    public static void Initialize()
    {
        GetColumnsAspect = new ExceptionHandlingAspect();
        SetColumnsAspect = new ExceptionHandlingAspect();
        ConstructorAspect = new ExceptionHandlingAspect();
        VisitBinaryQueryExpressionAspect = new ExceptionHandlingAspect();
        VisitQuerySpecificationAspect = new ExceptionHandlingAspect();
    }
}

internal static class ColumnInfoAspects
{
    public static ExceptionHandlingAspect MatchesNameAspect;
    public static ExceptionHandlingAspect CloneAspect;
    public static ExceptionHandlingAspect ConstructorAspect;

    public static void Initialize()
    {
        MatchesNameAspect = new ExceptionHandlingAspect();
        CloneAspect = new ExceptionHandlingAspect();
        ConstructorAspect = new ExceptionHandlingAspect();
    }
}

internal static class StatementWriterAspects
{

    public static void Initialize()
    {
    }
}

internal static class FormatterBaseAspects
{
    public static ExceptionHandlingAspect FormatValueAspect;
    public static ExceptionHandlingAspect BuildLiteralAspect;

    public static void Initialize()
    {
        FormatValueAspect = new ExceptionHandlingAspect();
        BuildLiteralAspect = new ExceptionHandlingAspect();
    }
}

internal static class GridInserterAspects
{
    public static ExceptionHandlingAspect RunAspect;
    public static ExceptionHandlingAspect FlushToBufferOrClipboardAspect;

    public static void Initialize()
    {
        RunAspect = new ExceptionHandlingAspect();
        FlushToBufferOrClipboardAspect = new ExceptionHandlingAspect();
    }
}

internal static class GridRowExporterAspects
{
    public static ExceptionHandlingAspect TryGetAllStatementsAspect;
    public static ExceptionHandlingAspect TryCopyToBufferAspect;

    public static void Initialize()
    {
        TryGetAllStatementsAspect = new ExceptionHandlingAspect();
        TryCopyToBufferAspect = new ExceptionHandlingAspect();
    }
}

internal static class InsertStatementsCommandAspects
{
    public static ExceptionHandlingAspect RunAspect;
    public static ExceptionHandlingAspect OutputStatementsAspect;

    public static void Initialize()
    {
        RunAspect = new ExceptionHandlingAspect();
        OutputStatementsAspect = new ExceptionHandlingAspect();
    }
}

internal static class EditorContextMenuAspects
{
    public static ExceptionHandlingAspect CopyToClipboardClickAspect;
    public static ExceptionHandlingAspect ReplaceWindowTextClickAspect;
    public static ExceptionHandlingAspect InsertAtStartClickAspect;
    public static ExceptionHandlingAspect InsertAtEndClickAspect;
    public static ExceptionHandlingAspect InsertAtCursorClickAspect;
    public static ExceptionHandlingAspect ReplaceActiveDocumentClickAspect;
    public static ExceptionHandlingAspect ReplaceDocumentTextAspect;
    public static ExceptionHandlingAspect GetSelectedTextAspect;
    public static ExceptionHandlingAspect InitializeComponentAspect;

    public static void Initialize()
    {
        CopyToClipboardClickAspect = new ExceptionHandlingAspect();
        ReplaceWindowTextClickAspect = new ExceptionHandlingAspect();
        InsertAtStartClickAspect = new ExceptionHandlingAspect();
        InsertAtEndClickAspect = new ExceptionHandlingAspect();
        InsertAtCursorClickAspect = new ExceptionHandlingAspect();
        ReplaceActiveDocumentClickAspect = new ExceptionHandlingAspect();
        ReplaceDocumentTextAspect = new ExceptionHandlingAspect();
        GetSelectedTextAspect = new ExceptionHandlingAspect();
        InitializeComponentAspect = new ExceptionHandlingAspect();
    }
}

internal static class ShowPlanNodeMapperAspects
{
    public static ExceptionHandlingAspect GetFilterControlAspect;
    public static ExceptionHandlingAspect SetFilterControlAspect;
    public static ExceptionHandlingAspect BuildNodeDataAspect;
    public static ExceptionHandlingAspect FormatValueAspect;
    public static ExceptionHandlingAspect GetOrCreatePanelAspect;

    public static void Initialize()
    {
        GetFilterControlAspect = new ExceptionHandlingAspect();
        SetFilterControlAspect = new ExceptionHandlingAspect();
        BuildNodeDataAspect = new ExceptionHandlingAspect();
        FormatValueAspect = new ExceptionHandlingAspect();
        GetOrCreatePanelAspect = new ExceptionHandlingAspect();
    }
}

internal static class TabHeaderControlAspects
{
    public static ExceptionHandlingAspect GetTabItemAspect;
    public static ExceptionHandlingAspect SetTabItemAspect;
    public static ExceptionHandlingAspect IsActiveAspect;
    public static ExceptionHandlingAspect SetActiveAspect;
    public static ExceptionHandlingAspect ConstructorAspect;
    public static ExceptionHandlingAspect GetBackColorAspect;
    public static ExceptionHandlingAspect SetBaseColorAspect;
    public static ExceptionHandlingAspect GetAccentColorAspect;
    public static ExceptionHandlingAspect SetAccentColorAspect;
    public static ExceptionHandlingAspect PaintBackgroundAspect;
    public static ExceptionHandlingAspect SetCaptionAspect;
    public static ExceptionHandlingAspect SizeChangedAspect;
    public static ExceptionHandlingAspect InitializeComponentAspect;

    public static void Initialize()
    {
        GetTabItemAspect = new ExceptionHandlingAspect();
        SetTabItemAspect = new ExceptionHandlingAspect();
        IsActiveAspect = new ExceptionHandlingAspect();
        SetActiveAspect = new ExceptionHandlingAspect();
        ConstructorAspect = new ExceptionHandlingAspect();
        GetBackColorAspect = new ExceptionHandlingAspect();
        SetBaseColorAspect = new ExceptionHandlingAspect();
        GetAccentColorAspect = new ExceptionHandlingAspect();
        SetAccentColorAspect = new ExceptionHandlingAspect();
        PaintBackgroundAspect = new ExceptionHandlingAspect();
        SetCaptionAspect = new ExceptionHandlingAspect();
        SizeChangedAspect = new ExceptionHandlingAspect();
        InitializeComponentAspect = new ExceptionHandlingAspect();
    }
}
