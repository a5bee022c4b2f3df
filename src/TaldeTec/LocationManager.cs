/*
 * Connects the game to the Android activity that tracks location and plays background narration.
 * Awake takes the current activity from UnityPlayer, starts location updates and sets a minimum
 * distance of 15. The Set methods forward playback commands and JSON data to that activity.
 * Incoming strings are handled by LocResult, which moves MapService, and by StartResult and
 * EndResult. Those two flag AutoVoiceCtrl and publish a VoiceBackGroundEvent. Instance creates the
 * hosting GameObject lazily under CoreMgr.
 */
using FensaBex.Common;
using Newtonsoft.Json;
using System.Collections.Generic;
using uFrame.Kernel;
using UnityEngine;

namespace TaldeTec
{
    public class LocationManager : MonoBehaviour
    {
        /// <summary>
        /// Assigned only in Awake, and every Set method except SetPlay's map update calls through
        /// it, so those methods rely on Awake having run.
        /// </summary>
        private AndroidJavaObject activity;
        protected void Awake()
        {
            //获得AndroidJavaObject Activity当前Activity对象
            AndroidJavaClass aj_player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            activity = aj_player.GetStatic<AndroidJavaObject>("currentActivity");
            // Starts location updates first, then sets the minimum distance between updates.
            activity.Call("OnLocation");
            activity.Call("OnMinDistance", 15f);
        }

        public void LocResult(string locationStr)
        {
            if (string.IsNullOrEmpty(locationStr))
            {
                return;
            }
            // The string is expected as "lat|lon". For example, "31.2|121.5" yields lat 31.2 and
            // lon 121.5.
            string[] loc = locationStr.Split('|');
            string lat = loc[0];
            string lon = loc[1];
            Debugger.Log("lat:" + lat + "|long:" + lon);
            // 定位成功
            if (MapService.Instance)
            {
                // Longitude is passed first, so the example above calls UpdateLocation(121.5,
                // 31.2). Invariant culture makes the decimal point parse the same way on every
                // device locale.
                MapService.Instance.UpdateLocation(double.Parse(lon, System.Globalization.CultureInfo.InvariantCulture), double.Parse(lat, System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// locationStr is the narration's state as VoiceBackGroundEvent JSON (Type, IsPlay,
        /// PlaceId, ExploreId), passed on to the main screen; the playing signal is skipped while
        /// no AutoVoiceCtrl exists.
        /// </summary>
        public void StartResult(string locationStr)
        {
            //播放器开始播放音频
            if (CoreMgr.HasInstance && CoreMgr.Instance.GetController<AutoVoiceCtrl>("AutoVoiceCtrl") != null)
            {
                CoreMgr.Instance.GetController<AutoVoiceCtrl>("AutoVoiceCtrl").ExecuteCommand("Voice_IsPlaying", true);
            }
            BackGroundVoice(locationStr);
        }
        public void EndResult(string locationStr)
        {
            //播放器音频播放结束
            if (CoreMgr.HasInstance && CoreMgr.Instance.GetController<AutoVoiceCtrl>("AutoVoiceCtrl") != null)
            {
                CoreMgr.Instance.GetController<AutoVoiceCtrl>("AutoVoiceCtrl").ExecuteCommand("Voice_IsPlaying", false);
            }
            // Runs even when no AutoVoiceCtrl exists, so the main-screen event is always
            // published.
            BackGroundVoice(locationStr);
        }

        //后台讲解状态（主界面的讲解标志）
        private void BackGroundVoice(string info)
        {
            var evt = new VoiceBackGroundEvent();
            // Fills the event from the JSON string before it goes out on the uFrame kernel.
            evt.Deserialize(info);
            uFrameKernel.Instance.Publish(evt);
        }
        public void OnLoctionState(int state, string url)
        {

        }

        public void SetPlay(double lng, double lat)
        {
            // Moves the map to the chosen point before the activity is told to play there.
            MapService.Instance.UpdateLocation(lng, lat);
            //设置播放
            activity.Call("SetPlay", lng, lat);
        }

        public void SetNext()
        {
            //下一个
            activity.Call("SetNext");
        }

        public void SetContinue()
        {
            //继续 
            activity.Call("SetContinue");
        }

        public void SetPause()
        {
            //暂停 
            activity.Call("SetPause");
        }

        public void SetStop()
        {
            //停止 
            activity.Call("SetStop");
        }

        public void SetOn(bool isOn)
        {
            activity.Call("SetOn", isOn);
        }

        public void SetVoiceLocationInfo(List<VoicePacketDto> infos)
        {
            // The whole list is sent as a single JSON array string.
            string voiceInfos = JsonConvert.SerializeObject(infos);
            //播放所需信息
            activity.Call("OnVoiceLocationInfo", voiceInfos);
        }

        public void SetStationSites(List<StationSite> infos)
        {
            // Copies only tourism_site_id, is_complete and next_audio, so the JSON sent holds just
            // those fields. An empty list sends "[]".
            List<StationSiteForBackAudio> resultValue = new List<StationSiteForBackAudio>();
            foreach (var item in infos)
            {
                StationSiteForBackAudio stationSiteForBackAudio = new StationSiteForBackAudio() { tourism_site_id = item.tourism_site_id, is_complete = item.is_complete, next_audio = item.next_audio };
                resultValue.Add(stationSiteForBackAudio);
            }
            string stationSiteIds = JsonConvert.SerializeObject(resultValue);
            //播放所需信息
            activity.Call("OnStationSites", stationSiteIds);
        }

        #region 单例  

        private const string MonoSingleName = "LocationManager";

        private static GameObject monoSingle;

        private static LocationManager instance;

        private bool destroyed { get; set; }

        /// 是否已有实例 
        public static bool HasInstance
        {
            get
            {
                return instance != null;
            }
        }

        /// 空接口用于实例化单例类   
        public static LocationManager InitInstance()
        {
            // Reading Instance is what creates the object and component.
            return Instance;
        }

        /// 单例实例  
        public static LocationManager Instance
        {
            get
            {
                // Reuses a scene object with this name if one exists. Otherwise it creates one,
                // and either way it parents the object under CoreMgr whenever the cached reference
                // is empty.
                if (monoSingle == null)
                {
                    monoSingle = GameObject.Find(MonoSingleName);
                    if (monoSingle == null)
                    {
                        monoSingle = new GameObject(MonoSingleName);
                    }
                    monoSingle.transform.SetParent(CoreMgr.Instance.transform);
                }

                if (instance == null)
                {
                    #region Unity单例
                    //动态挂载脚本
                    instance = monoSingle.GetComponent<LocationManager>();

                    if (instance == null)
                    {
                        // On an active object, AddComponent runs Awake at once, so the first
                        // Instance access also starts location tracking.
                        instance = monoSingle.AddComponent<LocationManager>();
                    }

                    //避免场景销毁时被意外销毁, 并且避免被移除CtrlMgr节点后被销毁
                    if (monoSingle.transform.parent == null)
                    {
                        DontDestroyOnLoad(monoSingle);
                    }
                    #endregion
                }
                return instance;
            }
        }
        #endregion
    }
}
