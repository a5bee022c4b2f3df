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
        // float.Parse uses the invariant culture; a missing "result" key throws
        // NullReferenceException.
        result = float.Parse(jsonObjects["result"].ToString(), System.Globalization.CultureInfo.InvariantCulture);
    }
}
