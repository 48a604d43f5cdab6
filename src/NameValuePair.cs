/// <summary>
/// Holds a name and a value string, both set by the constructor and exposed only through get-only
/// properties.
/// </summary>
internal struct NameValuePair
{
    private string name;

    private string value;

    public NameValuePair(string name, string value)
    {
        this.name = name;
        this.value = value;
    }

    public string Name
    {
        get { return this.name; }
    }

    public string Value
    {
        get { return this.value; }
    }
}
