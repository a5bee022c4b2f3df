/*
 * Fetches scenic area, atlas, boat ticket, travel note, food, hotel and advertisement data from
 * the server through the injected RestService and turns each response into its payload or null.
 * Two response shapes are used: HttpGetByKey and HttpGet results expose status and data, while Get
 * results expose Success and Result. The note, food and hotel list calls also fill private
 * id-keyed caches that the synchronous ById lookups read, so a lookup finds an item only after a
 * list call containing it has finished.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class ScenicAreaService : SystemService
    {
        /// <summary>
        /// Set in Setup; null until the container has set this service up.
        /// </summary>
        public static ScenicAreaService Instance;
        /// <summary>
        /// Caches filled by the list calls and read by the ById methods; the shown code never
        /// removes or replaces an entry.
        /// </summary>
        private readonly Dictionary<int, TravelNoteResutlDto> travelNoteMap = new Dictionary<int, TravelNoteResutlDto>();
        private readonly Dictionary<int, TravelStoreFoodResultDto> travelFoodMap = new Dictionary<int, TravelStoreFoodResultDto>();
        private readonly Dictionary<int, TravelHotelResultDto> travelHotelMap = new Dictionary<int, TravelHotelResultDto>();
        public Dictionary<int, TravelNoteDto> TravelNoteDictionary;
        public Dictionary<int, TravelHotelDto> TravelHotelDictionary;
        [Inject]
        public RestService RestService { get; set; }

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }
        
        /// <summary>
        /// 根据景区ID获取景区简介
        /// </summary>
        /// <param name="id">景区ID</param>
        /// <returns>景区简介</returns>
        public async Task<SimpleSceneDto> GetSampleScenicDto(int id)
        {
            // The id is passed as decimal text under the scenic_id key, e.g. 5 becomes "5"; a
            // failed status gives null rather than an empty list.
            var result = await this.RestService.HttpGetByKey<SimpleSceneDto>("/scenic-area/get-scenic-simple-info", "scenic_id", id + "");
            return result.status ? result.data : null;
        }
        
        /// <summary>
        /// 根据ID获取相册简介
        /// </summary>
        /// <param name="id">相册ID</param>
        /// <returns>相册简介</returns>
        public async Task<List<AtlasUnitDto>> GetAtlasById(int id)
        {
            var result = await this.RestService.HttpGetByKey<List<AtlasUnitDto>>("/scenic-area/get-scenic-atlas", "scenic_atlas_id", id + "");
            return result.status ? result.data : null;
        }

        /// <summary>
        /// 获取相册封面
        /// </summary>
        /// <param name="scenicid">景区ID</param>
        /// <returns>景区封面集合</returns>
        public async Task<List<AtlasCoverDto>> GetAtlasCover(int scenicid)
        {
            var result = await this.RestService.HttpGetByKey<List<AtlasCoverDto>>("/scenic-area/get-atlas-cover", "scenic_id", scenicid + "");
            return result.status ? result.data : null;
        }
        
        /// <summary>
        /// 获取相册封面点位数量
        /// </summary>
        /// <param name="scenicId">景区ID</param>
        /// <returns>点位数量</returns>
        public async Task<int> GetScenicPlaceNum(int scenicId)
        {
            // Same request as GetAtlasCover, but only the number of covers is kept.
            var result = await this.RestService
                .HttpGetByKey<List<AtlasCoverDto>>("/scenic-area/get-atlas-cover", "scenic_id", scenicId + "");
            // 0 for a failed call or a missing list, otherwise the list length, e.g. three covers
            // give 3.
            return !result.status ? 0 : result.data == null ? 0 : result.data.Count;
        }

        /// <summary>
        /// 根据点位获取相册简介
        /// </summary>
        /// <param name="id">点位ID</param>
        /// <returns>相册简介</returns>
        public async Task<List<AtlasUnitDto>> GetPlaceAtlas(int id)
        {
            var result = await this.RestService.HttpGetByKey<List<AtlasUnitDto>>("/scenic-area/get-place-atlas", "place_id", id + "");
            return result.status ? result.data : null;
        }
        
        /// <summary>
        /// 获取船票信息
        /// </summary>
        /// <param name="scenicId">景区Id，默认为园博会园区Id是1</param>
        /// <returns>船票信息</returns>
        public async Task<List<BoatTicketDto>> GetBoatTickets(int scenicId = 1)
        {
            var result = await this.RestService.HttpGetByKey<List<BoatTicketDto>>("/scenic-area/get-boat-tickets", "scenic_id", scenicId + "");
            return result.status ? result.data : null;
        }

        #region 园博会特效
        
        /// <summary>
        /// 获得景区文字简介
        /// </summary>
        public async Task<ScenicNarrateDto> GetScenicNarrate()
        {
            // This endpoint family reports success through Success and carries its payload in
            // Result.
            var result = await this.RestService.Get<ScenicNarrateDto>("/services/app/ScenicArea/GetScenicNarrate");
            if (!result.Success)
            {
                return null;
            }
            return result.Result;
        }
        
        /// <summary>
        /// 获得旅游游记列表
        /// </summary>
        public async Task<List<TravelNoteDto>> GetTravelNotes()
        {
            var result = await this.RestService.Get<List<TravelNoteDto>>("/services/app/TravelNote/GetTravelNotes");
            if (!result.Success)
            {
                return null;
            }
            return result.Result;
        }

        /// <summary>
        /// 获得游记信息
        /// </summary>
        public async Task<List<TravelNoteResutlDto>> GetTravelNoteSum( int skipSum, int takeSum)
        {
            // Paging values are sent as text, e.g. skipSum 20 and takeSum 10 become "20" and "10".
            var param = new Dictionary<string, string>()
            {
	            {"skipSum",skipSum+""},
	            {"takeSum",takeSum+""},
            };

            var result = await this.RestService.HttpGet<List<TravelNoteResutlDto>>("/travel/get-travel-notes", param);
            if (!result.status) {
	            return null;
            }
            // Only ids not yet cached are added, so the first copy of a note stays even if a later
            // page returns other data for the same id; duplicates within one page are dropped the
            // same way.
            for (var i = 0; i < result.data.Count; i++) {
	            if (!travelNoteMap.ContainsKey(result.data[i].id)) {
		            travelNoteMap.Add(result.data[i].id,result.data[i]);
	            }	            
            }

            return result.data;
        }
        /// <summary>
        /// Reads only the cache; null when no list call has returned that id yet.
        /// </summary>
        public TravelNoteResutlDto GetTravelNoteById(int id){
	        if (!travelNoteMap.ContainsKey(id)) {
		        return null;
	        }

	        return travelNoteMap[id];
        }

        /// <summary>
        /// 获得餐饮信息
        /// </summary>
        public async Task<List<TravelStoreFoodResultDto>> GetTravelStoreFoods()
        {
	        // No parameter dictionary is passed for this list.
	        var result = await this.RestService.HttpGet<List<TravelStoreFoodResultDto>>("/travel/get-store-foods", null);
	        if (!result.status) {
		        return null;
	        }
	        // Same first-wins caching as for notes.
	        for (var i = 0; i < result.data.Count; i++) {
		        if (!travelFoodMap.ContainsKey(result.data[i].id)) {
			        travelFoodMap.Add(result.data[i].id,result.data[i]);
		        }	            
	        }

	        return result.data;
        }
        
        /// <summary>
        /// Cache-only lookup; null for ids not yet fetched.
        /// </summary>
        public TravelStoreFoodResultDto GetTravelStoreFoodById(int id){
	        if (!travelFoodMap.ContainsKey(id)) {
		        return null;
	        }

	        return travelFoodMap[id];
        }
        
        /// <summary>
        /// 获得酒店信息
        /// </summary>
        public async Task<List<TravelHotelResultDto>> GetTravelHotels()
        {
	        // No parameter dictionary is passed for this list.
	        var result = await this.RestService.HttpGet<List<TravelHotelResultDto>>("/travel/get-hotels", null);
	        if (!result.status) {
		        return null;
	        }
	        // Same first-wins caching as for notes.
	        for (var i = 0; i < result.data.Count; i++) {
		        if (!travelHotelMap.ContainsKey(result.data[i].id)) {
			        travelHotelMap.Add(result.data[i].id,result.data[i]);
		        }	            
	        }

	        return result.data;
        }
        /// <summary>
        /// Cache-only lookup; null for ids not yet fetched.
        /// </summary>
        public TravelHotelResultDto GetTravelHotelById(int id){
	        if (!travelHotelMap.ContainsKey(id)) {
		        return null;
	        }

	        return travelHotelMap[id];
        }
        
        /// <summary>
        /// 获得景区广告
        /// </summary>
        public async Task<List<ScenicAdvertisementDto>> GetScenicAdvertisements()
        {
            // Uses the Success and Result response shape, like GetScenicNarrate.
            var result = await this.RestService.Get<List<ScenicAdvertisementDto>>("/services/app/TravelNote/GetScenicAdvertisements");
            if (!result.Success)
            {
                return null;
            }
            return result.Result;
        }
        
        #endregion
    }
}
