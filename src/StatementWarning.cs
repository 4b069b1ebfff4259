/// <summary>
/// Plain holder of five public fields with no behaviour of its own.
/// </summary>
internal sealed class StatementWarning
{
    public string Label;
    public string Hint;
    public string Location;
    public bool Flag;
    public int StartOffset;
}
