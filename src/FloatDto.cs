public class FloatDto : DtoInfo
{
    public float result { get; set; }
    public FloatDto() { }

    public FloatDto(string info) : base(info)
    {
        Parse(info);
    }

    public override void Parse(string info)
    {
        base.Parse(info);
        // float.Parse follows the current culture; a missing "result" key throws
        // NullReferenceException.
        result = float.Parse(jsonObjects["result"].ToString());
    }
}
