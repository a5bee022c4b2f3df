namespace TaldeTec
{
    /// <summary>
    /// Template of one box entry in the award backpack; the behaviour comes from BoxObjBase.
    /// </summary>
    public class BoxObj : BoxObjBase
    {
    }
}
