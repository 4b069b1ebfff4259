/// <summary>
/// The search type the search dialog picks (Objects, Text, Both, and its two regular-expression
/// types: Default for RegEx, Unset for the extended form that ignores white space in the pattern)
/// and the match mode the options dialog picks. ToSearchPattern reads the match modes by number.
/// </summary>
internal enum SearchMode
{
    Objects = 0,
    Text = 1,
    Both = 2,
    StartsWith = 3,
    EndsWith = 4,
    Contains = 5,
    Exact = 6,
    Default = 7,
    Unset = 8
}
