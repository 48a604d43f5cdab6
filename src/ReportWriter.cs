/// <summary>
/// Fulfils IValidator, but neither member reads its arguments or changes results or any other
/// state.
/// </summary>
internal class ReportWriter : IValidator
{
    public void Validate(string[] values, ref FieldValueList results)
    {
    }

    public void SetEnabled(bool enabled)
    {
    }
}
