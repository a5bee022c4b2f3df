/*
 * Caches the place list and explore records from the REST backend, and provides static lookup
 * tables that link place categories to display names, icon keys and public-place types. The place
 * list is fetched on demand and can be reloaded with isNew; the id lookups scan it. Explore
 * records are cached in two dictionaries, one keyed by place id and one by explore id.
 * GetPlaceByExploreId chains an explore lookup into a place lookup. Setup stores the instance in
 * the static Instance field for static callers.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine.Networking;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class PlaceService : SystemService
    {
        /// <summary>
        /// Null until a request succeeds. A failed request leaves it null, or keeps the old list
        /// during a reload, so a later call can try again.
        /// </summary>
        public List<PlaceDto> places;
        [Inject] public RestService RestService;


        public static PlaceService Instance;
        /// <summary>
        /// Cached in the same way as places but with no reload option: once loaded, it stays for
        /// the life of the service.
        /// </summary>
        private List<PlaceTogetherDto> placeTogethers;

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        public override void Loaded()
        {
            base.Loaded();
        }

        /// <summary>
        /// Does the same lookup as GetPlacesById. It returns the first place with a matching id, or
        /// null when the list cannot be loaded or has no match.
        /// </summary>
        public async Task<PlaceDto> GetPlacesByPlaceId(int id,bool isNew = false)
        {
            if (places == null || isNew)
            {
                // isNew is passed on, so a refresh refetches the whole list.
                await GetAllPlaces(isNew);
            }

            if(places==null)
                return null;
            // A linear scan of the cached list, so each call costs time in proportion to the
            // number of places.
            for (int i = 0; i < places.Count; i++)
            {
                if (places[i].id == id)
                {
                    return places[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Used by PlaceInfoController. With isNew set, it reloads the whole list before searching.
        /// </summary>
        public async Task<PlaceDto> GetPlacesById(int id, bool isNew = false)
        {
            if (places == null || isNew)
            {
                await GetAllPlaces(isNew);
            }

            if(places==null)
                return null;
            for (int i = 0; i < places.Count; i++)
            {
                if (places[i].id == id)
                {
                    return places[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Fetches only when nothing is cached or isNew is true. If a reload fails, the previous
        /// list is returned unchanged, which may be null.
        /// </summary>
        public async Task<List<PlaceDto>> GetAllPlaces(bool isNew = false)
        {
            if (places == null || isNew)
            {
                var restResult = await RestService.HttpGet<List<PlaceDto>>("/place/get-place-list");
                if (restResult.status)
                {
                    places = restResult.data;
                }
            }

            return places;
        }

       

        public async Task<List<PlaceTogetherDto>> GetPlaceTogethers()
        {
            if (placeTogethers == null)
            {
                var restResult = await RestService.HttpGet<List<PlaceTogetherDto>>("/place/get-place-togethers");
                if (restResult.status)
                {
                    placeTogethers = restResult.data;
                }
            }

            return placeTogethers;
        }

        /// <summary>
        /// Not cached: each call hits the endpoint and returns the response's data field.
        /// </summary>
        public async Task<PlaceDto> GetPlaceProject(int placeId)
        {
            var dic = new Dictionary<string, string>();
            dic.Add("place_id",placeId.ToString());
            return (await RestService.HttpGet<PlaceDto>("/place/get-place-info", dic)).data;
        }
        
        public async Task<bool> IsComplete(int placeId)
        {
            var dic = new Dictionary<string, string>();
            dic.Add("place_id",placeId.ToString());
            // A failed request or a response with no data counts as not complete.
            var restResult = await RestService.HttpGet<BoolDto>("/place/get-complete", dic);
            return restResult != null && restResult.status && restResult.data != null && restResult.data.result;
        }

        /// <summary>
        /// Not cached; every call requests the packets again.
        /// </summary>
        public async Task<List<VoicePacketDto>> GetVoicePackets()
        {
            return (await RestService.HttpGet<List<VoicePacketDto>>("/place/voice-packets")).data;
        }
        
        
        

        #region explore

        /// <summary>
        /// This overload sends no parameters and passes true as the third argument. It returns the
        /// data without caching it.
        /// </summary>
        public async Task<List<PlaceExploreDto>> GetPlaceExploreByPlaceId()
        {
            var data = await RestService.HttpGet<List<PlaceExploreDto>>("/place/get-place-explore-by-place", null, true);
            return data.data;
        }
        
        /// <summary>
        /// The two caches are filled independently, so the same explore record may be fetched once
        /// through each key.
        /// </summary>
        private readonly Dictionary<int,PlaceExploreDto> placeExploreByExploreIdMap = new Dictionary<int, PlaceExploreDto>();
        private readonly Dictionary<int,PlaceExploreDto> placeExploreByPlaceIdMap = new Dictionary<int, PlaceExploreDto>();

        public async Task<PlaceExploreDto> GetPlaceExploreByPlaceId(int placeId)
        {
            if (!placeExploreByPlaceIdMap.ContainsKey(placeId))
            {
                var data = await RestService.HttpGetByKey<PlaceExploreDto>("/place/get-place-explore-by-place", "place_id",placeId.ToString());
                // The key is checked again after the await because another call for the same id
                // may have filled it in the meantime, and Dictionary.Add throws on a duplicate
                // key.
                if (data.status&&!placeExploreByPlaceIdMap.ContainsKey(placeId))
                {
                    // A successful response is cached even when its data is null, so later calls
                    // return null without fetching again.
                    placeExploreByPlaceIdMap.Add(placeId,data.data);
                }
            }

            // After a failed request nothing is cached, so the result is null and the next call
            // retries.
            return placeExploreByPlaceIdMap.ContainsKey(placeId)?placeExploreByPlaceIdMap[placeId]:null;
        }

        public async Task<PlaceExploreDto> GetPlaceExploreByExploreId(int exploreId)
        {
            if (!placeExploreByExploreIdMap.ContainsKey(exploreId))
            {
                // Works like the lookup by place id, including the second key check after the
                // await.
                var data = await RestService.HttpGetByKey<PlaceExploreDto>("/place/get-place-explore-by-explore", "explore_id",exploreId.ToString());
                if (data.status&&!placeExploreByExploreIdMap.ContainsKey(exploreId))
                {
                    placeExploreByExploreIdMap.Add(exploreId,data.data);
                }
            }

            return placeExploreByExploreIdMap.ContainsKey(exploreId)?placeExploreByExploreIdMap[exploreId]:null;
        }

        /// <summary>
        /// Resolves in order: explore id, then its place_id, then the place from the cached list.
        /// Null at either step gives null.
        /// </summary>
        public async Task<PlaceDto> GetPlaceByExploreId(int exploreId)
        {
            var explore = await GetPlaceExploreByExploreId(exploreId);
            if (explore == null)
            {
                return null;
            }

            return await GetPlacesByPlaceId(explore.place_id);
        }

        #endregion


        /// <summary>
        /// Display names for the guide categories. Only four PlaceType values have entries, so
        /// using the indexer with any other value throws KeyNotFoundException.
        /// </summary>
        public static  Dictionary<PlaceType, string> PlaceTypeNameMap = new Dictionary<PlaceType, string>()
        {
            {PlaceType.Cate, "美食"},
            {PlaceType.Accommodation, "住宿"},
            {PlaceType.Hot, "特色"},
            { PlaceType.AoKe,"必吃"}
        };
        
       
        /// <summary>
        /// The icon keys are the same strings used as ChooseIcon in GuideDatas.
        /// </summary>
        public static  Dictionary<PlaceType, string> PlaceTypeIconMap = new Dictionary<PlaceType, string>()
        {
            {PlaceType.Cate, "Cate"},
            {PlaceType.Accommodation, "Accommodation"},
            {PlaceType.Hot, "Hot"},
            {PlaceType.AoKe, "AoKe"}
        };

        /// <summary>
        /// The list order sets the order of the four guide entries. Each NormalIcon is its
        /// ChooseIcon with a _No suffix.
        /// </summary>
        public static readonly List<GuideData> GuideDatas = new List<GuideData>()
        {
            new GuideData {Name = "美食", Type = PlaceType.Cate, NormalIcon = "Cate_No", ChooseIcon = "Cate"},
            new GuideData
                {Name = "住宿", Type = PlaceType.Accommodation, NormalIcon = "Accommodation_No", ChooseIcon = "Accommodation"},
            new GuideData {Name = "特色", Type = PlaceType.Hot, NormalIcon = "Hot_No", ChooseIcon = "Hot"},
            new GuideData { Name = "必吃", Type = PlaceType.AoKe, NormalIcon = "AoKe_No", ChooseIcon = "AoKe" },
        };

        /// <summary>
        /// Groups public-place types into broader categories. For example, PortableBattery,
        /// Umbrella and Pram all map to Accommodation, while Steamer and Powercar map to Traffic.
        /// </summary>
        public static readonly Dictionary<PublicPlaceType, PlaceType> PublicPlaceTypeToPlaceType =
            new Dictionary<PublicPlaceType, PlaceType>
            {
                {PublicPlaceType.PortableBattery, PlaceType.Accommodation},
                {PublicPlaceType.Umbrella, PlaceType.Accommodation},
                {PublicPlaceType.Pram, PlaceType.Accommodation},
                {PublicPlaceType.Accommodation, PlaceType.Accommodation},
                {PublicPlaceType.Toilet, PlaceType.Toilet},
                {PublicPlaceType.Hot, PlaceType.Hot},
                {PublicPlaceType.Cate, PlaceType.Cate},
                {PublicPlaceType.Steamer, PlaceType.Traffic},
                {PublicPlaceType.Powercar, PlaceType.Traffic},
                {PublicPlaceType.AoKe, PlaceType.AoKe},
                { PublicPlaceType.PublicPlaceSite,PlaceType.PublicPlaceSite}
            };


        /// <summary>
        /// Holds a PlaceDto together with an index, a float distance and display strings.
        /// </summary>
        public class PlaceData
        {
            public int index;
            public float dis;
            public string address;
            public string name;

            public PlaceDto placeDto;
        }

        /// <summary>
        /// The same shape as PlaceData, but wrapping a PublicPlaceDto.
        /// </summary>
        public class PublicPlaceData
        {
            public int index;
            public float dis;
            public string address;
            public string name;
            public PublicPlaceDto publicPlaceDto;
        }

        

        /// <summary>
        /// Pairs a public-place type with a label. The field named index holds a PublicPlaceType,
        /// not a list position.
        /// </summary>
        public class RuleData
        {
            public PublicPlaceType index;
            public string data;

            public RuleData(PublicPlaceType index, string data)
            {
                this.index = index;
                this.data = data;
            }
        }


        /// <summary>
        /// Lists, for each PlaceType, the public-place types grouped under it, each with a label.
        /// Traffic has two entries and every other category has one. Unlike
        /// PublicPlaceTypeToPlaceType, Accommodation lists only PublicPlaceType.Accommodation here.
        /// </summary>
        public static readonly Dictionary<PlaceType, List<RuleData>>
            PublicPlaceRelationship = new Dictionary<PlaceType, List<RuleData>>
            {
                {
                    PlaceType.Accommodation,
                    new List<RuleData>()
                    {
                        new RuleData(PublicPlaceType.Accommodation,"住宿")
                    }
                },
                {
                    PlaceType.Toilet,
                    new List<RuleData>()
                    {
                        new RuleData(PublicPlaceType.Toilet,"公厕")
                    }
                },
                {
                    PlaceType.Hot,
                    new List<RuleData>()
                    {
                        new RuleData(PublicPlaceType.Hot,"热门")
                    }
                },
                {
                    PlaceType.Cate,
                    new List<RuleData>()
                    {
                        new RuleData(PublicPlaceType.Cate,"美食")
                    }
                },
                {
                    PlaceType.Traffic,
                    new List<RuleData>()
                    {
                        new RuleData(PublicPlaceType.Steamer,"码头"),
                        new RuleData(PublicPlaceType.Powercar,"电动车")
                    }
                },
                {
                    PlaceType.AoKe,
                    new List<RuleData>()
                    {
                        new RuleData(PublicPlaceType.AoKe,"傲客")
                    }
                },
                {
                    PlaceType.PublicPlaceSite,
                    new List<RuleData>()
                    {
                        new RuleData(PublicPlaceType.PublicPlaceSite,"站点服务")
                    }
                }
               
            };

        public class GuideData
        {
            public PlaceType Type;
            public string Name;
            public string NormalIcon;
            public string ChooseIcon;
        }

        /// <summary>
        /// Gives each public-place type a state key. Most keys are the type name plus State, but
        /// AoKe and PublicPlaceSite use other keys.
        /// </summary>
        public static readonly Dictionary<PublicPlaceType, string> PublicPlaceStateMap =
            new Dictionary<PublicPlaceType, string>
            {
                {PublicPlaceType.Toilet, "ToiletState"},
                {PublicPlaceType.Steamer, "SteamerState"},
                {PublicPlaceType.Powercar, "PowercarState"},
                {PublicPlaceType.PortableBattery, "PortableBatteryState"},
                {PublicPlaceType.Umbrella, "UmbrellaState"},
                {PublicPlaceType.Pram, "PramState"},
                {PublicPlaceType.Hot, "HotState"},
                {PublicPlaceType.Cate, "CateState"},
                {PublicPlaceType.Accommodation, "AccommodationState"},
                {PublicPlaceType.AoKe, "AoKe"},
                { PublicPlaceType.PublicPlaceSite,"Path1"}
            };
    }
}
