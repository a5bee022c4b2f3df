/// <summary>
/// Holds the "result" entry cast with as to byte[]; a value of any other type leaves result null
/// instead of throwing.
/// </summary>
public class ByteDto : DtoInfo
{
    public byte[] result { get; set; }
    public ByteDto() { }

    public ByteDto(string info) : base(info)
    {
        Parse(info);
    }

    public override void Parse(string info)
    {
        base.Parse(info);
        result = jsonObjects["result"] as byte[];
    }
}
