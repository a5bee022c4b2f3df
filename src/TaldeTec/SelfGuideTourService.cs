/*
 * Wraps the package-tour, member-goods, reservation and search endpoints in async methods, most of
 * which send one request through the injected RestService and unwrap its result. Two private lists
 * keep the other-package and member-package responses between calls, and static maps turn status
 * enums and condition keys into display labels. The methods report failure in different ways: some
 * return an empty list or a new DTO, some return null, and some return res.data without checking
 * status. The bool methods return true only for a non-null response whose status is set.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
  public class SelfGuideTourService : SystemService
  {
    /// <summary>
    /// Maps each ReceivePackageStatus to a display label. LoseEfficacy and
    /// LoseEfficacyAffterReserved share the same label, so the shown text cannot tell those two
    /// states apart.
    /// </summary>
    public static Dictionary<ReceivePackageStatus, string> ReceivePackageStatusStr = new Dictionary<ReceivePackageStatus, string>()
    {
      {ReceivePackageStatus.Cancle, "未使用" },
      {ReceivePackageStatus.NoReserved, "未预约" },
      {ReceivePackageStatus.Reserved, "已预约" },
      {ReceivePackageStatus.Using, "使用中" },
      {ReceivePackageStatus.LoseEfficacy, "已失效" },
      {ReceivePackageStatus.BeingPresent, "赠送中" },
      {ReceivePackageStatus.Presented, "已赠送" },
      {ReceivePackageStatus.Refund, "退款中" },
      {ReceivePackageStatus.Refunded, "已退款" },
      {ReceivePackageStatus.CancleReserved, "取消预约" },
      {ReceivePackageStatus.OverTime, "已过期" },
      {ReceivePackageStatus.LoseEfficacyAffterReserved, "已失效" }
    };

    /// <summary>
    /// 其他套餐id和其特权类型的映射
    /// </summary>
    public readonly Dictionary<int, PackageType> OtherPackageTypeMap = new Dictionary<int, PackageType>();

    /// <summary>
    /// Labels for item statuses. None maps to an empty string, so an item without a status shows
    /// blank text.
    /// </summary>
    public static readonly Dictionary<UserPackageItemStatus, string> StatusStrMap = new Dictionary<UserPackageItemStatus, string>()
    {
      {UserPackageItemStatus.UnUse, "未使用" },
      {UserPackageItemStatus.Used, "已使用" },
      {UserPackageItemStatus.Expired, "已过期" },
      {UserPackageItemStatus.None, "" }
    };

    /// <summary>
    /// Maps the four snake_case condition keys to labels; indexing with any other key throws
    /// KeyNotFoundException.
    /// </summary>
    public static Dictionary<string, string> PackageConditionMap = new Dictionary<string, string>()
    {
      {"theme_play", "主题玩法" },
      {"crowd_play", "旅游人群" },
      {"play_date", "游玩天数" },
      {"supplier", "供应商" },
    };

    /// <summary>
    /// Every request method dereferences this property, so the container must inject it before any
    /// request is made.
    /// </summary>
    [Inject]
    public RestService RestService { get; set; }

    /// <summary>
    /// Filled by GetOtherPackageTour; only element 0 is ever returned.
    /// </summary>
    private List<OtherPackageDto> otherPackage;
    /// <summary>
    /// Set from the first non-empty member-goods response; nothing in this class resets it, so
    /// later calls reuse that list.
    /// </summary>
    private List<MemberPackageDto> memberPackage;

    public override void Setup()
    {
      base.Setup();
    }

    /// <summary>
    /// Each condition field becomes a string by concatenation with an empty string, so a null field
    /// is sent as an empty value. sort is cast to int first, so an enum member whose value is 2 is
    /// sent as "2".
    /// </summary>
    public async Task<List<PackageTourDto>> GetPackageTours(PackageTourConditionDto condition)
    {
      var parameter = new Dictionary<string, string>();
      parameter.Add("city", condition.city + "");
      parameter.Add("scenic", condition.scenic + "");
      parameter.Add("category_id", condition.category_id + "");
      parameter.Add("sort", (int)condition.sort + "");
      parameter.Add("limit", condition.limit + "");
      parameter.Add("page", condition.page + "");
      parameter.Add("supplier", condition.supplier + "");
      parameter.Add("theme", condition.theme + "");
      parameter.Add("crowd", condition.crowd + "");
      parameter.Add("date", condition.date + "");
      var res = await RestService.HttpPost<List<PackageTourDto>>("/guided-tour/package-list", parameter);
      // A false status yields an empty list rather than null.
      return res.status ? res.data : new List<PackageTourDto>();
    }

    /// <summary>
    /// isRefresh defaults to true, so a plain call always sends the request; the cache is used only
    /// when false is passed and a list is already stored.
    /// </summary>
    public async Task<OtherPackageDto> GetOtherPackageTour(bool isRefresh = true)
    {
      // 这个缓存的数据要做判空处理
      if (isRefresh || otherPackage == null)
      {
        var res = await RestService.HttpGet<List<OtherPackageDto>>("/guided-tour/other-packages");
        // On an empty or missing list this returns null and keeps any earlier cache, so a later
        // call with isRefresh false can still return the previous package.
        if (res.data == null || res.data.Count == 0)
        {
          return null;
        }
        otherPackage = res.data;
        // The cached object itself is set to Company, so later cached returns also carry Company.
        otherPackage[0].type = PackageType.Company;
      }

      return otherPackage[0];
    }

    public async Task<List<MemberPackageDto>> GetMemberPackage()
    {
      // There is no refresh flag here: once a list is cached, it is returned without a request.
      if (memberPackage == null)
      {
        var res = await RestService.HttpGet<List<MemberPackageDto>>("/goods/member-goods", null, true);
        if (res.data == null || res.data.Count == 0)
        {
          // Returning before assignment leaves the cache null, so the next call tries the request
          // again.
          return null;
        }
        memberPackage = res.data;
      }
      return memberPackage;
    }

    public async Task<MemberPackageDto> GetMemberPackageInfo(int goodsId)
    {
      // The id is appended straight into the query, and data is returned without consulting
      // status.
      var res = await RestService.HttpGet<MemberPackageDto>("/goods/member-goods-info?id="+goodsId);
      return res.data;
    }

    public async Task<List<PackageTourRecordDto>> GetPackageTourRecords(int curPage, int limit)
    {
      // For example, curPage 2 and limit 10 give ?limit=10&page=2. A false status yields null,
      // unlike the empty list from GetPackageTours.
      var apiUrl = string.Format("/guided-tour/already-purchased?limit={0}&page={1}", limit, curPage);
      var res = await RestService.HttpGet<List<PackageTourRecordDto>>(apiUrl);
      return res.status ? res.data : null;
    }

    public async Task<PackageTourInfoDto> GetPackageTourInfo(int goodId)
    {
      var res = await RestService.HttpGet<PackageTourInfoDto>("/guided-tour/package-tour-info?goods_id="+goodId, null, true);
      return res.data;
    }

    public async Task<List<PackageTourDetail>> GetPackageTourDetail(int packageId)
    {
      var res = await RestService.HttpGet<List<PackageTourDetail>>("/guided-tour/package-tour-detail?travel_package_id=" + packageId, null, true);
      return res.data;
    }

    public async Task<List<TravelPackage>> GetTravelPackages()
    {
      var apiUrl = string.Format("/my/travel-packages");
      var res = await RestService.HttpGet<List<TravelPackage>>(apiUrl);
      return res.status ? res.data : null;
    }

    public async Task<bool> SubmitBussinessRequire(string name, string purchaser, string mobile, int num, string demands)
    {
      // The five arguments fill the placeholders in order, from business_name through demands, and
      // travel only in the URL; no parameter dictionary is passed.
      var apiUrl = "/goods/demands-save?business_name={0}&purchaser={1}&mobile={2}&num={3}&demands={4}";
      var res = await RestService.HttpPost<BoolDto>(string.Format(apiUrl, name, purchaser, mobile, num, demands));
      return (res != null && res.status);
    }

    public async Task<List<ReceivePackageDto>> GetReceivePackages(PackageTag tag, int limit = 10, int page = 1)
    {
      // The tag is sent as its integer value, and with the defaults the query ends in
      // limit=10&page=1. A null response gives an empty list, but a non-null one returns data even
      // when status is false.
      var res = await RestService.HttpGet<List<ReceivePackageDto>>(string.Format("/guided-tour/my-packages?type={0}&limit={1}&page={2}", (int)tag, limit, page));
      return (res != null) ? res.data : new List<ReceivePackageDto>();
    }

    public async Task<ReceivePackageDto> GetReceivePackageDetail(int packageId)
    {
      var res = await RestService.HttpGet<ReceivePackageDto>(string.Format("/guided-tour/my-package-info?id={0}", packageId));
      return (res != null) ? res.data : new ReceivePackageDto();
    }

    public async Task<List<PackageCodeDetails>> GetCodeDetails(int packageItemId)
    {
      var res = await RestService.HttpGet<List<PackageCodeDetails>>(string.Format("/guided-tour/code-details?user_package_item_id={0}", packageItemId));
      return (res != null) ? res.data : new List<PackageCodeDetails>();
    }

    public async Task<PackageCodeDetails> GetAnActivationCode(int packageItemId)
    {
      // Walks the codes in the order the server returned them and returns the first whose is_use
      // is false. A null list, or one where every code is used, gives null.
      var res = await GetCodeDetails(packageItemId);
      if (res != null)
      {
        for (int i = 0; i < res.Count; i++)
        {
          if (!res[i].is_use)
          {
            return res[i];
          }
        }
      }
      return null;
    }

    // 从缓存获取packageType，缓存获取不到默认为Normal
    public PackageType GetPackageType(int packageId)
    {
      if (!OtherPackageTypeMap.ContainsKey(packageId))
      {
        return PackageType.Normal;
      }
      return OtherPackageTypeMap[packageId];
    }

    public async Task<MyPackageBookInfo> GetPackageReservedInfo(int id)
    {
      // The id is sent under the query key id; a null response yields a new, default
      // MyPackageBookInfo.
      var res = await RestService.HttpGetByKey<MyPackageBookInfo>("/guided-tour/package-reserved-info", "id", id.ToString());
      return (res != null) ? res.data : new MyPackageBookInfo();
    }

    public async Task<bool> GetCancelReserved(int id)
    {
      // The payload is read as object and ignored; only the response status decides the result.
      var res = await RestService.HttpGetByKey<object>("/guided-tour/reserved-cancel", "id", id.ToString());
      return res != null && res.status;
    }

    public async Task<List<PackageReservingInfo>> GetPackageReservingInfo(int id)
    {
      var res = await RestService.HttpGetByKey<List<PackageReservingInfo>>("/guided-tour/package-reserving", "id", id.ToString());
      return (res != null) ? res.data : new List<PackageReservingInfo>();
    }

    /// <summary>
    /// 未预约套餐立即预约（实名票）
    /// </summary>
    /// <param name="id">资源预约id</param>
    /// <param name="startDate">游玩时间 yyyy-MM-dd</param>
    /// <param name="realNameIds">实名id json字符串 格式如 "realNameIds":[1001,8007]</param>
    /// <param name="buyer">购买人</param>
    /// <param name="mobile">购买人手机号码</param>
    /// <param name="idCardNo">购买人身份证号码</param>
    public async Task<bool> PackageOrder(int id, string startDate, string realNameIds, string buyer, string mobile, string idCardNo)
    {
      // Values are added exactly as given, so realNameIds must already be the JSON text described
      // above.
      Dictionary<string, string> parameter = new Dictionary<string, string>();
      parameter.Add("id", id + "");
      parameter.Add("start_date", startDate);
      parameter.Add("real_name_ids", realNameIds);
      parameter.Add("buyer", buyer);
      parameter.Add("mobile", mobile);
      parameter.Add("id_card_no", idCardNo);
      var res = await RestService.HttpGet<object>("/guided-tour/package-reserve", parameter, false);
      return res != null && res.status;
    }

    public async Task<PackageCondition> GetPackageCondition()
    {
      var res = await RestService.HttpGet<PackageCondition>("/guided-tour/condition");
      return res.data;
    }

    public async Task<List<CategoryInfo>> GetCategorys()
    {
      var res = await RestService.HttpGet<List<CategoryInfo>>("/index/category", null, true);
      return res.data;
    }

    public async Task<SearchPackageDto> GetSearchPackageData()
    {
      var res = await RestService.HttpGet<SearchPackageDto>("/index/search-init", null, true);
      // On a false status, a new SearchPackageDto is returned instead of null.
      if (res.status)
      {
        return res.data;
      }
      return new SearchPackageDto();
    }

    public async Task<List<SearchPackageResultDto>> SearchPackageByKeyword(string keyword)
    {
      // The keyword is sent under the key keyword, and a false status returns an empty list.
      var res = await RestService.HttpGetByKey<List<SearchPackageResultDto>>("/index/search", "keyword", keyword);
      if (res.status)
      {
        return res.data;
      }
      return new List<SearchPackageResultDto>();
    }
  }
}
