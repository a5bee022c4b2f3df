/// <summary>
/// Holds the "result" entry as an int via int.Parse of its text; a missing key or non-numeric text
/// throws.
/// </summary>
public class IntDto : DtoInfo
{
    public int result { get; set; }
    public IntDto() { }

    public IntDto(string info) : base(info)
    {
        Parse(info);
    }

    public override void Parse(string info)
    {
        base.Parse(info);
        result = int.Parse(jsonObjects["result"].ToString());
    }
}
