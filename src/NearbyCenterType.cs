/// <summary>
/// Four position states numbered 0 to 3; NoGps is the default.
/// </summary>
public enum NearbyCenterType{
	NoGps = 0,	
	Unreachable = 1,
	JustArrived = 2,
	WithinRange = 3
}
