/// <summary>
/// Holds the "result" entry of the parsed JSON as a bool via bool.Parse of its text, which accepts
/// only true or false in any letter case.
/// </summary>
public class BoolDto : DtoInfo
{
	public bool result { get; set;}
    public BoolDto() { }

    public BoolDto(string info) : base(info)
    {
        Parse(info);
    }

    public override void Parse(string info)
    {
        base.Parse(info);
        result = bool.Parse(jsonObjects["result"].ToString());
    }
}
