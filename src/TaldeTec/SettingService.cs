/*
 * Keeps the user's local settings in one SettingData object and saves it through
 * PersistenceService on every change. Setup loads the saved object, or starts a fresh one when
 * nothing is stored. Setup must run before any property is touched, because every accessor reads
 * settingData directly. Most properties are plain write-through pairs. The exceptions are the user
 * name, which clears the previous user's data, the voice switches, which share one array, and the
 * search histories and share records, which trim themselves by age, size or the current id list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using FensaBex.Common;

namespace TaldeTec
{
    public class SettingService : SystemService
    {
        /// <summary>
        /// The single in-memory copy of all settings. Each setter changes it and then saves the
        /// whole object, so a save from one property also stores any unsaved change made elsewhere
        /// in it.
        /// </summary>
        private SettingData settingData;

        [Inject]
        public PersistenceService PersistenceService;
        public static SettingService Instance;

        public override void Setup()
        {
            base.Setup();
            Instance = this;
            // A null load result means nothing has been saved yet, so defaults are used and
            // settingData is never null after Setup.
            settingData = PersistenceService.Load<SettingData>();
            if (settingData == null)
            {
                settingData = new SettingData();
            }
        }

        #region 用户信息
        /// <summary>
        /// 用户账号
        /// </summary>
        public string UserName
        {
            get { return settingData.UserName; }
            // The save at the end runs whether or not the name changed.
            set
            {
                // Setting a different user name clears the whole stored settings before saving.
                // The previous user's token, histories and share records are dropped from memory
                // too, so they are not written back; the device's settings stay.
                if (settingData.UserName != value)
                {
                    PersistenceService.Clean<SettingData>();//更换用户账号时，清空掉缓存
                    settingData.Token = null;
                    settingData.SearchHistory = null;
                    settingData.SearchPackageHistory = null;
                    settingData.UserPackageShareRecord = null;
                    settingData.UserName = value;
                }
                PersistenceService.Save(settingData);
            }
        }
        /// <summary>
        /// 用户Token
        /// </summary>
        public string Token
        {
            get { return settingData.Token; }
            set
            {
                // Like every plain setter here, the change is saved at once with no batching, so
                // each assignment rewrites the whole stored object.
                settingData.Token = value;
                PersistenceService.Save(settingData);
            }
        }
        /// <summary>
        /// Token有效时间
        /// </summary>
        public string TokenTimeValid
        {
            get { return settingData.TokenTimeValid; }
            set
            {
                settingData.TokenTimeValid = value;
                PersistenceService.Save(settingData);
            }
        }
        /// <summary>
        /// 登录时间
        /// </summary>
        public string LoginTime
        {
            get { return settingData.LoginTime; }
            set
            {
                settingData.LoginTime = value;
                PersistenceService.Save(settingData);
            }
        }
        #endregion

        #region 区域信息
        /// <summary>
        /// 用户选择城市
        /// </summary>
        public CityCodeDto CityCode
        {
            get { return settingData.CityCode; }
            set
            {
                settingData.CityCode = value;
                PersistenceService.Save(settingData);
            }
        }
        /// <summary>
        /// 用户选择景点
        /// </summary>
        public CityScenicsDto CityScenicsCode
        {
            get { return settingData.CityScenics; }
            set
            {
                settingData.CityScenics = value;
                PersistenceService.Save(settingData);
            }
        }


        /// <summary>
        /// 用户权限
        /// </summary>
        public int PayCode
        {
            get { return settingData.PayCode; }

            set
            {
                settingData.PayCode = value;
                PersistenceService.Save(settingData);
            }
        }
        #endregion

        #region 背景音乐/游客时长  
        /// <summary>
        /// 游客AR最大浏览秒数 
        /// </summary>
        public int MaxLiteLock
        {
            get { return settingData.MaxLiteLock; }

            set
            {
                settingData.MaxLiteLock = value;
                PersistenceService.Save(settingData);
            }
        }
        /// <summary>
        /// 游客AR已浏览秒数
        /// </summary>
        public int LiteLock
        {
            get { return settingData.LiteLock; }
            set
            {
                settingData.LiteLock = value;
                PersistenceService.Save(settingData);
            }
        }
        /// <summary>
        /// 语音播放音量
        /// </summary>
        public float MusicVolume
        {
            get { return settingData.MusicVolume; }
            set
            {
                settingData.MusicVolume = value;
                PersistenceService.Save(settingData);
            }
        }
        /// <summary>
        /// 音效声音大小
        /// </summary>
        public float AudioVolume
        {
            get { return settingData.AudioVolume; }
            set
            {
                settingData.AudioVolume = value;
                PersistenceService.Save(settingData);
            }
        }
        /// <summary>
        /// 背景音乐声音大小
        /// </summary>
        public float BackMusicVolume
        {
            get { return settingData.BackMusicVolume; }
            set
            {
                settingData.BackMusicVolume = value;
                PersistenceService.Save(settingData);
            }
        }
        /// <summary>
        /// 是否震动
        /// </summary>
        public bool Shake
        {
            get { return settingData.Shake; }
            set
            {
                settingData.Shake = value;
                PersistenceService.Save(settingData);
            }
        }
        #endregion

        #region 缓存/首次进入AR卡顿显示提示
        /// <summary>
        /// 是否首次登录
        /// </summary>
        public bool IsNotFirstEnter
        {
            get { return settingData.IsNotFirstEnter; }
            set
            {
                settingData.IsNotFirstEnter = value;
                PersistenceService.Save(settingData);
            }
        }

        /// <summary>
        /// 第一次进入AR拍照
        /// </summary>
        public bool IsFirtInArPhoto
        {
            get { return settingData.IsFirstInArPhoto; }
            
            set
            {
                settingData.IsFirstInArPhoto = value;
                PersistenceService.Save(settingData);
            }
        }

        /// <summary>
        /// 第一次点击Ar上的网页
        /// </summary>
        public bool IsNotFirstClickARPoi
        {
            get { return settingData.IsNotFirstClickARPoi; }
            set
            {
                settingData.IsNotFirstClickARPoi = value;
                PersistenceService.Save(settingData);
            }
        }


        /// <summary>
        /// 主线路id
        /// </summary>
        public int MainRouteId
        {
            get { return settingData.MainRouteId; }
            set
            {
                settingData.MainRouteId = value;
                PersistenceService.Save(settingData);
            }
        }

        /// <summary>
        /// 自由行打卡引导
        /// </summary>
        public int RecommendPathId
        {
            get { return settingData.RecommendPath; }
            set
            {
                settingData.RecommendPath = value;
                PersistenceService.Save(settingData);
            }
        }

        /// <summary>
        /// 引导进入最显示推荐打卡点
        /// </summary>
        public int RecommendPlaceId
        {
            get { return settingData.RecommendPlace; }
            set
            {
                settingData.RecommendPlace = value;
                PersistenceService.Save(settingData);
            }
        }

        /// <summary>
        /// 引导进入最显示推荐打卡点
        /// </summary>
        public int LastRecommendPlaceId
        {
            get { return settingData.LastRecommendPlace; }
            set
            {
                settingData.LastRecommendPlace = value;
                PersistenceService.Save(settingData);
            }
        }

        /// <summary>
        /// AR体化打卡引导
        /// </summary>
        public bool IsPathComplete
        {
            get { return settingData.IsPathComplete; }
            set
            {
                settingData.IsPathComplete = value;
                PersistenceService.Save(settingData);
            }
        }
        /// <summary>
        /// AR拍照打卡引导
        /// </summary>
        public bool IsGuideComplete(int guideType)
        {
            // A missing list is created in memory only; it is stored with the next Save call.
            if (settingData.IsArsGuideComplete == null)
            {
                settingData.IsArsGuideComplete = new List<int>();
            }
            return settingData.IsArsGuideComplete.Contains(guideType);
        }

        /// <summary>
        /// 设置打卡引导完成记录
        /// </summary>
        /// <param name="guideType"></param>
        /// <returns></returns>
        public bool SetGuideComplete(int guideType)
        {
            if (settingData.IsArsGuideComplete == null)
            {
                settingData.IsArsGuideComplete = new List<int>();
            }
            // Returns true only the first time a guide type is recorded. Repeats return false and
            // skip the save.
            if (!settingData.IsArsGuideComplete.Contains(guideType))
            {
                settingData.IsArsGuideComplete.Add(guideType);
                PersistenceService.Save(settingData);
                return true;
            }
            return false;
            
        }
        #endregion

        #region ao后台选择路线Id
        /// <summary>
        /// 所选择的路线Id
        /// </summary>
        public string RouteLine
        {
            get { return settingData.RouteLine; }
            set
            {
                settingData.RouteLine = value;
                PersistenceService.Save(settingData);
            }
        }

        /// <summary>
        /// 用户选择的路线Id
        /// </summary>
        public int ChooseUserLineId
        {
            get { return settingData.ChooseUserLineId; }
            set
            {
                settingData.ChooseUserLineId = value;
                PersistenceService.Save(settingData);
            }
        }

        /// <summary>
        /// 语音播放控制开关 增加描述、专题、游记、斯库塔里四个新的类型的语音，四个语音默认支持开启
        /// 同时增加一个过渡性变量，弹出popwindow时修改时，不会直接保存，只有点击确定时，才保存。point描述开关等 
        /// </summary>
        public bool[] AutoVoiceStatus
        {
            get
            {
                // When nothing is stored, a new all-true array is returned on each read and is not
                // kept. Changing its elements therefore has no lasting effect; assign the property
                // to store the switches.
                if (settingData.AutoVoiceStatus == null)
                {
                    return new bool[4] { true, true, true, true };
                }
                if (tempAutoVoiceStatus == null)
                {
                    // Once cached, tempAutoVoiceStatus is the same array object as
                    // settingData.AutoVoiceStatus. Writing an element of the returned array
                    // therefore changes the in-memory settings at once, and the change reaches
                    // storage with the next Save from any setter.
                    tempAutoVoiceStatus = settingData.AutoVoiceStatus;
                }
                return tempAutoVoiceStatus;
            }
            set
            {
                tempAutoVoiceStatus = value;
                settingData.AutoVoiceStatus = value;
                PersistenceService.Save(settingData);
            }
        }
        /// <summary>
        /// Cached reference used by the AutoVoiceStatus getter. It is set by the setter and by the
        /// first read after a value has been stored.
        /// </summary>
        private bool[] tempAutoVoiceStatus;

        #endregion

        /// <summary>
        /// 获取搜索记录
        /// </summary>
        /// <returns></returns>
        public List<SearchData> GetSearchHistory()
        {
            // Returns null, not an empty list, when no history has ever been stored.
            if (settingData.SearchHistory == null)
            {
                return null;
            }
            var data = settingData.SearchHistory;
            var delList = new List<SearchData>();
            foreach (var item in data)
            {
                // TimeSpan.Days is non-zero once an entry is a full 24 hours old, or 24 hours in
                // the future. An entry cached 23 hours ago stays; one cached 25 hours ago is
                // dropped.
                if ((DateTime.Now - item.CacheTime).Days != 0)
                {
                    delList.Add(item);
                }
            }
            // Storage is rewritten only when something was dropped. The list returned is the
            // stored list itself, so changes made to it affect the settings.
            if (delList.Count > 0)
            {
                //数据清理
                foreach (var item in delList)
                {
                    if (data.Contains(item))
                    {
                        data.Remove(item);
                    }
                }
                //清理缓存
                PersistenceService.Save(settingData);
            }
            return data;
        }
        /// <summary>
        /// 缓存搜索关键字
        /// </summary>
        public void CacheSearchHistory(SearchData data)
        {
            if (settingData.SearchHistory == null)
            {
                settingData.SearchHistory = new List<SearchData>();
            }
            var cacheData = settingData.SearchHistory;

            // The caller's object is stamped with the current time and stored as it is.
            data.CacheTime = DateTime.Now;//添加缓存时间
            bool isRepeat = false;//是否已包含此数据
            for (int i = 0; i < cacheData.Count; i++)
            {
                // An entry with the same PlaceId is removed, so the new entry is appended at the
                // end as the most recent one without growing the list.
                if (cacheData[i].PlaceId == data.PlaceId)
                {
                    isRepeat = true;
                    cacheData.RemoveAt(i);
                    break;
                }
            }
            if (!isRepeat)
            {
                // Trimming happens only for new entries and only when more than five are stored,
                // so the list holds at most six. With six stored, the oldest at index 0 is removed
                // and the new entry makes six again. With five stored, nothing is removed and the
                // count becomes six.
                if (cacheData.Count > 5)
                {
                    cacheData.RemoveAt(0);
                }
            }
            cacheData.Add(data);
            PersistenceService.Save(settingData);
        }
        /// <summary>
        /// 清理历史记录
        /// </summary>
        public void ClearSearchHistory()
        {
            if (settingData.SearchHistory != null)
            {
                // The list is emptied in place rather than set to null, so GetSearchHistory then
                // returns an empty list.
                settingData.SearchHistory.Clear();
                PersistenceService.Save(settingData);
            }
        }


        /// <summary>
        /// 获取搜索记录
        /// </summary>
        /// <returns></returns>
        public List<SearchPackageHistoryDto> GetSearchPackageHistory()
        {
            if (settingData.SearchPackageHistory == null)
            {
                return null;
            }
            var data = settingData.SearchPackageHistory;
            var delList = new List<SearchPackageHistoryDto>();
            foreach (var item in data)
            {
                // Applies the same one-day expiry as GetSearchHistory, here to package searches.
                if ((DateTime.Now - item.CacheTime).Days != 0)
                {
                    delList.Add(item);
                }
            }
            if (delList.Count > 0)
            {
                //数据清理
                foreach (var item in delList)
                {
                    if (data.Contains(item))
                    {
                        data.Remove(item);
                    }
                }
                //清理缓存
                PersistenceService.Save(settingData);
            }
            return data;
        }
        /// <summary>
        /// 缓存搜索关键字
        /// </summary>
        public void CacheSearchPackageHistory(SearchPackageHistoryDto data)
        {
            if (settingData.SearchPackageHistory == null)
            {
                settingData.SearchPackageHistory = new List<SearchPackageHistoryDto>();
            }
            var cacheData = settingData.SearchPackageHistory;

            data.CacheTime = DateTime.Now;//添加缓存时间
            bool isRepeat = false;//是否已包含此数据
            for (int i = 0; i < cacheData.Count; i++)
            {
                // Package entries are matched by name rather than by id. The move-to-end and the
                // six-entry cap work as in CacheSearchHistory.
                if (cacheData[i].name == data.name)
                {
                    isRepeat = true;
                    cacheData.RemoveAt(i);
                    break;
                }
            }
            if (!isRepeat)
            {
                if (cacheData.Count > 5)
                {
                    cacheData.RemoveAt(0);
                }
            }
            cacheData.Add(data);
            PersistenceService.Save(settingData);
        }
        /// <summary>
        /// 清理历史记录
        /// </summary>
        public void ClearSearchPackageHistory()
        {
            if (settingData.SearchPackageHistory != null)
            {
                // As with the place history, the list is emptied rather than removed.
                settingData.SearchPackageHistory.Clear();
                PersistenceService.Save(settingData);
            }
        }

        #region 自由行，攻略记录分享状态
        /// <summary>
        /// Drops the share records whose ids are no longer in curPackageIds. It saves every time,
        /// even when nothing changed.
        /// </summary>
        public void CheckGuideRecordShare(List<int> curPackageIds)
        {
            Dictionary<int, bool> shareDic = settingData.UserPackageShareRecord;

            if (shareDic == null)
            { //当为初始化缓存时，建一个空的Dictionary
                shareDic = new Dictionary<int, bool>();
                settingData.UserPackageShareRecord = shareDic;
            }

            // The keys are copied to an array first, because removing from a Dictionary while
            // enumerating its Keys collection throws.
            int[] curDicKeys = new int[shareDic.Keys.Count];
            shareDic.Keys.CopyTo(curDicKeys, 0);

            //每次进入自由行个人向导界面时，更新分享条目方法，本地存储的条目里，在最新数据里没有的条目剔除掉。
            foreach (var item in curDicKeys)
            {
                if (!curPackageIds.Contains(item))
                {
                    shareDic.Remove(item);
                }
            }
            PersistenceService.Save(settingData);
        }

        /// <summary>
        /// 对自己设置行路记录已分享 参数为PackageRecordId
        /// </summary>
        /// <param name="pacakgeId"></param>
        public void SetSelfGuideRecordShare(int pacakgeId)
        {
            Dictionary<int, bool> shareDic = settingData.UserPackageShareRecord;

            if (shareDic == null)
            { //当为初始化缓存时，建一个空的Dictionary
                shareDic = new Dictionary<int, bool>();
                settingData.UserPackageShareRecord = shareDic;
            }

            if (!shareDic.ContainsKey(pacakgeId))
            {

                // Adding false and then setting true leaves the entry true whether or not it
                // already existed.
                shareDic.Add(pacakgeId, false);
            }
            shareDic[pacakgeId] = true;
            PersistenceService.Save(settingData);
        }

        /// <summary>
        /// 获得本地存储的其他人是否分享本记录，默认没分享过为false  参数为PackageRecordId
        /// </summary>
        /// <param name="packageRecordId"></param>
        /// <returns></returns>
        public bool GetRecordBeShared(int packageRecordId)
        {
            Dictionary<int, bool> shareDic = settingData.UserPackageShareRecord;

            if (shareDic == null)
            { //当为初始化缓存时，建一个空的Dictionary
                shareDic = new Dictionary<int, bool>();
                settingData.UserPackageShareRecord = shareDic;
                // A read can therefore trigger a save when the record dictionary did not exist
                // yet.
                PersistenceService.Save(settingData);
            }

            // Ids with no record count as not shared.
            return shareDic.ContainsKey(packageRecordId) && shareDic[packageRecordId];
        }
        #endregion
    }
}
