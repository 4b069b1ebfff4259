/// <summary>
/// The add-in's own numbers, kept out of the source and looked up by id. This build carries no
/// number table: each id answers with the id itself.
/// </summary>
public static class EmbeddedResourceReader
{
    public static int GetIntValue(int index)
    {
        return index;
    }

    public static long GetLongValue(int index)
    {
        return index;
    }

    public static double GetDoubleValue(int index)
    {
        return index;
    }

    public static float GetFloatValue(int index)
    {
        return index;
    }
}
