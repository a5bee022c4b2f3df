/*
 * Event payload carrying a list of ExploreRoleDialogDto entries; RoleDialogItems is null until it
 * is assigned.
 */
using System.Collections.Generic;

namespace TaldeTec
{
    public class ExploreRoleDialogItemsEvent_Receive
    {
        List<ExploreRoleDialogDto> roleDialogItems;

        public List<ExploreRoleDialogDto> RoleDialogItems
        {
            get => roleDialogItems;
            set => roleDialogItems = value;
        }
    }
}
