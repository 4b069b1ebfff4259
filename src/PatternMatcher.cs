/// <summary>
/// The pieces EscapePatternCharacters puts around the characters a search pattern would read as
/// syntax: each is wrapped as a one-character class, and an opening bracket is escaped.
/// </summary>
public static class PatternMatcher
{
    public const string CharacterClassStart = "[";
    public const string CharacterClassEnd = "]";
    public const string EscapeCharacter = "\\";
}
