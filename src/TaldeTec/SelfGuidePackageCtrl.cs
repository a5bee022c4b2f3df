/*
 * Holds the package-list data shared by the main package page and the per-category page. Each page
 * has its own list, chosen by a bool. LoadData fills the chosen list from the tour service, page
 * by page. The city, scenic spot, category and filter data stored here are set by the pages and
 * read back by them. ExecuteCommand turns the city-change command into a notification that
 * observers receive.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FensaBex.TaldeTec.View;
using FensaBex.Common;
using uFrame.Kernel;

namespace TaldeTec
{
    public class SelfGuidePackageCtrl : ControllerBase
    {
        public LBSService LBSService;

        public SelfGuideTourService SelfGuideTourService;
        //门票数据
        public class SelfGuideData
        {
            //门票套餐的数据
            public PackageTourDto PackageTourData;
            //会员套餐的数据
            public MemberPackageDto MemberPackageDto;
        }

        /// <summary>
        /// The main page's list, stored under key false.
        /// </summary>
        public List<SelfGuideData> GuideData
        {
            get { return guideDatasDic[false]; }
        }

        /// <summary>
        /// The category page's list, stored under key true.
        /// </summary>
        public List<SelfGuideData> GuideDataForNext
        {
            get { return guideDatasDic[true]; }
        }

        /// <summary>
        /// Both lists exist from construction, so either key can be used without a lookup failing.
        /// </summary>
        private Dictionary<bool, List<SelfGuideData>> guideDatasDic =
            new Dictionary<bool, List<SelfGuideData>>
            {
                {false, new List<SelfGuideData>()},
                {true, new List<SelfGuideData>()}
            };


        public List<CityScenicsDto> CityScenicses;
        public List<CategoryInfo> CategoryInfos;

        public PackageCondition PackageCondition;

        //套餐类型
        private List<MemberPackageDto> memberPackageDtos;

        public int CurChooseScenic;

        /// <summary>
        /// Per-list, per-type flags. LoadData only clears the Member flag, and only on page 1.
        /// </summary>
        private Dictionary<bool, Dictionary<PackageType, bool>> packageBeCacheMap =
            new Dictionary<bool, Dictionary<PackageType, bool>>()
            {
                {false, new Dictionary<PackageType, bool>()
                {
                    {PackageType.Normal, false},
                    {PackageType.Member, false}
                }},
                {true, new Dictionary<PackageType, bool>()
                {
                    {PackageType.Normal, false},
                    {PackageType.Member, false}
                }}
            };

        private void Awake()
        {
            // Sets the inherited cache field and resolves both services from the uFrame container.
            // The pages use these services through this controller.
            cache = true;
            LBSService = uFrameKernel.Container.Resolve<LBSService>();
            SelfGuideTourService = uFrameKernel.Container.Resolve<SelfGuideTourService>();
        }

        public async Task LoadData(PackageTourConditionDto condition, bool isNextGui = false)
        {
            // Page 1 starts a fresh query: the chosen list is emptied before the results are
            // added. Later pages are appended after the rows already held.
            if (condition.page == 1)
            {
                packageBeCacheMap[isNextGui][PackageType.Member] = false;
                guideDatasDic[isNextGui].Clear();
            }
            var packageTourDtos = await SelfGuideTourService.GetPackageTours(condition);
            for (int i = 0; i < packageTourDtos.Count; i++)
            {
                // Each entry made here holds only PackageTourData, with MemberPackageDto left
                // null.
                guideDatasDic[isNextGui].Add(new SelfGuideData {PackageTourData = packageTourDtos[i]});
            }
        }

        public override object ExecuteCommand(string cmdName, params object[] cmdArgs)
        {
            // Re-posts the city-change command under the same name, so observers such as the main
            // page's OnChange receive it, and then runs the base handling.
            if (cmdName == "shangeSelfGuidePackageCity")
            {
                PostNotification("shangeSelfGuidePackageCity", cmdArgs);
            }

            return base.ExecuteCommand(cmdName, cmdArgs);
        }
    }
}
