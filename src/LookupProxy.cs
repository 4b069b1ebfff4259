/// <summary>
/// Stores the text passed to its constructor and forwards every method, including the private
/// ResolveCore, to Dispatcher.q. Each call passes a fixed numeric code, a null, the instance and,
/// when there is an input, a one-element array holding it, then casts the result to string or int.
/// </summary>
internal sealed class LookupProxy
{
    private string text;
    private string errorText;

    public LookupProxy(string text)
    {
        this.text = text;
    }

    public string GetDisplayName()
    {
        return (string)Dispatcher.q(8346586, null, this, null);
    }

    public int ResolveIndex(string value)
    {
        object[] args = new object[] { value };
        return (int)Dispatcher.q(8346594, null, this, args);
    }

    public string ResolveText(string value)
    {
        object[] args = new object[] { value };
        return (string)Dispatcher.q(8346260, null, this, args);
    }

    public string ResolvePath(string value)
    {
        object[] args = new object[] { value };
        return (string)Dispatcher.q(8346116, null, this, args);
    }

    private string ResolveCore(string value)
    {
        object[] args = new object[] { value };
        return (string)Dispatcher.q(8346036, null, this, args);
    }
}
