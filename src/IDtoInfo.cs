/// <summary>
/// Contract for objects that fill themselves from a single info string.
/// </summary>
public interface IDtoInfo{
	void Parse(string info);
}
