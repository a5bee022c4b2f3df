/// <summary>
/// Package kinds with explicit values 0 to 3; Normal is the default.
/// </summary>
public enum PackageType
{
    Normal = 0,
    Company = 1,
    Member = 2,
    Experience = 3,
}
