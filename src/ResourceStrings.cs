/// <summary>
/// The add-in's own strings, kept out of the source and looked up by id. This build carries no
/// string table: each id answers with a placeholder made from the id alone.
/// </summary>
public static class ResourceStrings
{
    public static string GetString(int id)
    {
        return "s" + id;
    }
}
