/*
 * Loads one package from the guided-tour service and pages its comments from the goods service;
 * both services are resolved from the kernel container in the constructor. Data must be set before
 * GetComments runs, because comments are looked up by Data.id.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using uFrame.Kernel;

namespace TaldeTec
{
    public class OtherPackageController
    {
        private GoodService goodService;
        private SelfGuideTourService selfGuideTourService;

        public OtherPackageDto Data;
        public List<PackageCommentDto> Comments { get; set; } = new List<PackageCommentDto>();

        public OtherPackageController()
        {
            goodService = uFrameKernel.Container.Resolve<GoodService>();
            selfGuideTourService = uFrameKernel.Container.Resolve<SelfGuideTourService>();
        }

        public async Task GetBusinessPackage(PackageType type)
        {
            var ret = await selfGuideTourService.GetOtherPackageTour(true);
            // A null reply keeps whatever Data held before.
            if (ret == null)
            {
                return;
            }

            Data = ret;
        }

        /// <summary>
        /// Because this is async void, callers cannot await it. The callback is the only completion
        /// signal, and it fires only when a page arrived.
        /// </summary>
        public async void GetComments(int curPage, int maxNum, Action callback = null)
        {
            var ret = await goodService.GetPackageComments(Data.id, curPage, maxNum);
            if (ret is null)
            {
                return;
            }

            // Each page is appended and nothing is replaced, so Comments grows with every call.
            for (int i = 0; i < ret.Count; i++)
            {
                Comments.Add(ret[i]);
            }
            callback?.Invoke();
        }
    }
}
