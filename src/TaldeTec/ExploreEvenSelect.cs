/*
 * Turns an explore selection into an UpdateExploreEvent and opens ExploreARGui with it.
 */
using FensaBex.Common;
using uFrame.Attributes;
using UnityEngine;

namespace TaldeTec 
{
    public class ExploreEvenSelect : MonoBehaviour
    {
        /// <summary>
        /// exploreDto must be non-null, since its type fills ExploreType; exploreRoleDto may be
        /// null.
        /// </summary>
        public static void SelectExplore(int routeId, int exploreId, ExploreDto exploreDto,ExploreRoleDto exploreRoleDto)
        {
            OpenEventHandle(new UpdateExploreEvent { RouteId = routeId, ExploreId = exploreId, ExploreDto = exploreDto, ExploreType = (int)exploreDto.type,ExploreRoleDto = exploreRoleDto});
        }
        
        /// <summary>
        /// 输出界面
        /// </summary>
        private static void OpenEventHandle(UpdateExploreEvent evt)
        {
            // History and Personal both open ExploreARGui; any other type opens nothing.
            switch ((ExploreType)evt.ExploreType)
            {
                case ExploreType.History:
                    GuiManager.Instance.Open<ExploreARGui>(evt);
                    break;
                case ExploreType.Personal:
                    GuiManager.Instance.Open<ExploreARGui>(evt);
                    break;
            }
        }
    }
}
