/*
 * Groups audio volumes, login and token data, city choices, first-use flags, search history and
 * route choices as public fields of one plain class.
 */
using System.Collections.Generic;
using FensaBex.Common;
using Newtonsoft.Json;


namespace TaldeTec
{
    public class SettingData
    {
        /// <summary>
        /// Volumes start at 0.5, and MainRouteId and MainAreaId start at 1; the other fields have
        /// no initializer and start at null, false or 0.
        /// </summary>
        public float MusicVolume = 0.5f;
        public float AudioVolume = 0.5f;
        public float BackMusicVolume = 0.5f;
        
        public string UserName;
        public long UserId;
        public string Token;
        public CityCodeDto CityCode;
        public CityScenicsDto CityScenics;
        public bool Shake;
        public string LoginTime;
        public string TokenTimeValid;
        public int PayCode;
        public int LiteLock;
        public int MaxLiteLock;
        public bool IsNotFirstEnter;
        public int RecommendPath;
        public int RecommendPlace;
        public int LastRecommendPlace;
        public bool IsPathComplete;
        /// <summary>
        /// The collections have no initializer, so they are null on a new instance until assigned.
        /// </summary>
        public List<int> IsArsGuideComplete;
        public bool IsFirstInArPhoto;
        public List<SearchData> SearchHistory;
        public List<SearchPackageHistoryDto> SearchPackageHistory;
        public long LastUserId;
        public bool IsNotFirstScan;
        public bool IsNotFirstClickARPoi;
        public Dictionary<int, bool> UserPackageShareRecord;
        public int ChooseUserLineId;
        public string RouteLine;
        public bool[] AutoVoiceStatus;
        public int MainRouteId = 1;
        public int MainAreaId = 1;
    }
}
