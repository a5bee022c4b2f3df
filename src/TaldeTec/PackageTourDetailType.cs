/*
 * Package tour detail kinds, implicitly 0 (Package) to 2 (Ticket).
 */
namespace TaldeTec
{
    public enum PackageTourDetailType
    {
        Package,
        Coupon,
        Ticket
    }
}
