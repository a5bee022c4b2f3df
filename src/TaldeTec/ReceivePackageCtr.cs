/*
 * Holds paged lists of received packages, one per package tag. LoadData fetches a page for the
 * current tag, empties that tag's list when the page is 1, and then appends the results. Packages
 * exposes the current tag's list to the screen that pages through it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FensaBex.Common;

namespace TaldeTec
{
    public class ReceivePackageCtr : ControllerBase
    {
        /// <summary>
        /// Awake adds lists only for All, Booked and NoAppointment. Packages indexes this map, so
        /// CurPackageTag must be one of those three.
        /// </summary>
        private Dictionary<PackageTag,List<ReceivePackageDto>> packageMap = new Dictionary<PackageTag,List<ReceivePackageDto>>();
        private GoodService goodService;
        public SelfGuideTourService selfGuideTourService;

        public List<ReceivePackageDto> Packages => packageMap[CurPackageTag];

        public PackageTag CurPackageTag { get; set; }

        private void Awake()
        {
            this.cache = true;
            goodService = uFrame.Kernel.uFrameKernel.Container.Resolve<GoodService>();
            selfGuideTourService = uFrame.Kernel.uFrameKernel.Container.Resolve<SelfGuideTourService>();
            packageMap.Add(PackageTag.All,new List<ReceivePackageDto>());
            packageMap.Add(PackageTag.Booked,new List<ReceivePackageDto>());
            packageMap.Add(PackageTag.NoAppointment,new List<ReceivePackageDto>());
        }

        public async Task LoadData(int curPage,int maxDataNum,Action callback = null)
        {
            // The tag is captured before the await, so results go to the list of the tag that
            // asked for them even if CurPackageTag changes during the request.
            var tag = CurPackageTag;
            var list = await this.selfGuideTourService.GetReceivePackages(tag, maxDataNum, curPage);
            if (curPage == 1)
            {
                // The list is cleared only after the response, so old items stay until new ones
                // arrive.
                this.packageMap[tag].Clear();
            }

            // A null result leaves the list as it is, already emptied on page 1, and skips the
            // callback.
            if (list == null) return;
            
            for (int i = 0; i < list.Count; i++)
            {
                this.packageMap[tag].Add(list[i]);
            }
            
            callback?.Invoke();
        }

        public override object ExecuteCommand(string cmdName, params object[] cmdArgs)
        {
            if (cmdName == "refreshSelfGuideRecord")
            {
                // This command is re-posted as a notification to observers before the base class
                // handles it too.
                PostNotification("refreshSelfGuideRecord", cmdArgs);
            }
            
            return base.ExecuteCommand(cmdName, cmdArgs);
        }
    }
}
