
/*
 * Event payload wrapping a single ExploreRoleDto, which is null until RoleItem is assigned.
 */
namespace TaldeTec
{
    public class ExploreRoleItemEvent_Receive
    {
        ExploreRoleDto roleItem;

        public ExploreRoleDto RoleItem
        {
            get => roleItem;
            set => roleItem = value;
        }
    }
}
