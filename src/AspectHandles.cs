/// <summary>
/// The aspect instances that the woven methods of one class call, one field a method. The class's
/// static constructor calls Initialize before any of them runs.
/// </summary>
internal static class AspectHandles17
{
    public static ExceptionHandlingAspect b;
    public static ExceptionHandlingAspect d;
    public static ExceptionHandlingAspect f;
    public static ExceptionHandlingAspect h;
    public static ExceptionHandlingAspect j;

    public static void Initialize()
    {
        b = new ExceptionHandlingAspect();
        d = new ExceptionHandlingAspect();
        f = new ExceptionHandlingAspect();
        h = new ExceptionHandlingAspect();
        j = new ExceptionHandlingAspect();
    }
}

internal static class AspectHandles18
{
    public static ExceptionHandlingAspect b;
    public static ExceptionHandlingAspect d;
    public static ExceptionHandlingAspect f;

    public static void Initialize()
    {
        b = new ExceptionHandlingAspect();
        d = new ExceptionHandlingAspect();
        f = new ExceptionHandlingAspect();
    }
}

internal static class AspectHandles38
{

    public static void Initialize()
    {
    }
}

internal static class AspectHandles42
{
    public static ExceptionHandlingAspect d;
    public static ExceptionHandlingAspect f;

    public static void Initialize()
    {
        d = new ExceptionHandlingAspect();
        f = new ExceptionHandlingAspect();
    }
}

internal static class AspectHandles43
{
    public static ExceptionHandlingAspect d;
    public static ExceptionHandlingAspect h;

    public static void Initialize()
    {
        d = new ExceptionHandlingAspect();
        h = new ExceptionHandlingAspect();
    }
}

internal static class AspectHandles44
{
    public static ExceptionHandlingAspect f;
    public static ExceptionHandlingAspect h;

    public static void Initialize()
    {
        f = new ExceptionHandlingAspect();
        h = new ExceptionHandlingAspect();
    }
}

internal static class AspectHandles47
{
    public static ExceptionHandlingAspect d;
    public static ExceptionHandlingAspect h;

    public static void Initialize()
    {
        d = new ExceptionHandlingAspect();
        h = new ExceptionHandlingAspect();
    }
}

internal static class AspectHandleSet07
{
    public static ExceptionHandlingAspect d;
    public static ExceptionHandlingAspect f;
    public static ExceptionHandlingAspect h;
    public static ExceptionHandlingAspect j;
    public static ExceptionHandlingAspect l;
    public static ExceptionHandlingAspect n;
    public static ExceptionHandlingAspect p;
    public static ExceptionHandlingAspect r;
    public static ExceptionHandlingAspect t;

    public static void Initialize()
    {
        d = new ExceptionHandlingAspect();
        f = new ExceptionHandlingAspect();
        h = new ExceptionHandlingAspect();
        j = new ExceptionHandlingAspect();
        l = new ExceptionHandlingAspect();
        n = new ExceptionHandlingAspect();
        p = new ExceptionHandlingAspect();
        r = new ExceptionHandlingAspect();
        t = new ExceptionHandlingAspect();
    }
}

internal static class AspectHandleSet22
{
    public static ExceptionHandlingAspect l;
    public static ExceptionHandlingAspect n;
    public static ExceptionHandlingAspect t;
    public static ExceptionHandlingAspect v;
    public static ExceptionHandlingAspect ad;

    public static void Initialize()
    {
        l = new ExceptionHandlingAspect();
        n = new ExceptionHandlingAspect();
        t = new ExceptionHandlingAspect();
        v = new ExceptionHandlingAspect();
        ad = new ExceptionHandlingAspect();
    }
}

internal static class AspectCacheTen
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
