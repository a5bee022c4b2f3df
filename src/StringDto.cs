/// <summary>
/// Holds the "result" entry as a string via ToString; a missing key throws NullReferenceException.
/// </summary>
public class StringDto : DtoInfo
{
    public string result { get; set; }

    public StringDto() { }

    public StringDto(string info) : base(info)
    {
        Parse(info);
    }

    public override void Parse(string info)
    {
        base.Parse(info);
        result = jsonObjects["result"].ToString();
    }
}
