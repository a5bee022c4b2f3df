/*
 * Three accomplishment states; Obtaining is 0, so an unset value reads as Obtaining.
 */
namespace Assets.Code.Accomplishment.Dto
{
    public enum AccomplishmentState
    {
        Obtaining,
        NoObtain,
        Obtained,
    }
}
