/*
 * Connects SocketService to the rest of the app. It forwards connect and close calls, and
 * GetRecvStr parses each received JSON message into published events, toasts, activity records or
 * logout handling. It also sends heartbeat, voice and throw messages. Instance and the service are
 * set in KernelLoaded, so both are null until the kernel has loaded. A successful connect starts a
 * heartbeat timer whose ticks send the user's location.
 */
using TaldeTec;
using UnityEngine;
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using Debugger = UnityEngine.Debugger;
using Newtonsoft.Json;

namespace FensaBex.Common
{
    public class SocketHelper : uFrameComponent
    {
        public static SocketHelper Instance;

        public bool IsClient=false;
        
        private bool isGuideVoice;

        public int UnReadMailNum = 0;

        protected SocketService socketService { get; set; }

        private Timer timer;

        /// 连接恢复后的回调
        public Delegates.NotifierBool ConnectAction;

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            Instance = this;
            socketService = uFrameKernel.Container.Resolve<SocketService>();
        }

        public void Connect()
        {
            socketService.Connect();
        }

        public void Close()
        {
            socketService.Close();
        }
        
        public void GetRecvStr(string ipString, int port, string str)
        {
            Debugger.Log($"接收Socket: ipString = {ipString} port = {port}, result = {str}");
            // Messages are dispatched on an exact match of the mode string, and the first matching
            // branch handles them; a mode not listed falls through to the code switch at the end.
            var obj = JsonConvert.DeserializeObject<SocketDataDto>(str);
            if (obj.mode == "connect")
            {
                // status sets the connected state. Only a true status starts the heartbeat, and
                // ConnectAction receives the result either way.
                IsClient = obj.status;
                if (IsClient)
                {
                    StartSendHeart();
                }

                ConnectAction?.Invoke(IsClient);
            }
            else if (obj.mode == "heart")
            {
                IsClient = obj.status;
            }else if (obj.mode == "throw")
            {
            }
            else if (obj.mode == "mail")
            {
                UnReadMailNum = Convert.ToInt32(obj.data);
                this.Publish(new RefreshMainEmailRedPointEvent() {UnReadNum = UnReadMailNum});
            }else if (obj.mode == "travel-report")
            {
                // data is turned into a string and parsed again into the concrete type, here the
                // image payload whose url is published.
                var travelImage = JsonConvert.DeserializeObject<TravelReportImage>(obj.data.ToString());
                this.Publish(new SendTravelReportEvent {ImageUrl = travelImage.url});
            }else if (obj.mode == "store-write-off")
            {
                TipManager.Instance.Toast("核销成功");
                this.Publish(new RefreshSelfGuideRecordEvent());
            } else if (obj.mode == "activity")
            {
                var list = JsonConvert.DeserializeObject<List<ActivityData>>(obj.data.ToString());
                if (list != null)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        ActivityManager.Instance.AddActivity(list[i]);
                    }
                }
            }else if (obj.mode == "package-reserve")
            {
                TipManager.Instance.Toast("文创大礼包已放入我的优惠券");
            }else if (obj.mode == "logout")
            {
                TipManager.Instance.ShowNewPop1(
                    "您的账号已在其他设备登陆", GeneralText.PopTitle1, "确认", "取消", null, null, "555555");
                UserService.Instance.Logout();
            }else if (obj.mode == "upgrade")
            {
                this.Publish(new RefreshMineLevelEvent());
            }
            else
            {
                var code = obj.code;

                // Only code 10401 is handled: it marks the client as disconnected, drops every
                // ConnectAction subscriber and calls LogoutClearData. Other codes are ignored.
                switch (code)
                {
                    case 10401:
                        IsClient = false;
                        if (ConnectAction != null)
                        {
                            ConnectAction = null;
                        }
                        UserService.Instance.LogoutClearData();
                        break;
                }
            }
        }

        private bool isFirst = true;

        public void StartSendHeart()
        {
            // Any running timer is returned to TimerManager first, so repeated connects never
            // stack two heartbeats; the null check that follows therefore always passes.
            RemoveTimer();

            if (timer == null)
            {
                timer = TimerManager.Instance.BorrowTimer(10, 0);
                timer.onTimer += SendHeart;
                timer.Play();
            }
            
        }

        private void RemoveTimer()
        {
            if (timer != null)
            {
                TimerManager.Instance.ReturnTimer(timer);
                timer = null;
            }
        }

        private void SendHeart()
        {
            var soData = new SocketDataDto();
            soData.mode = "heart";
            var str = new SocketStr<string>(GetUserLocation());
            soData.data = str;
            socketService.Send(soData);
        }
        
        private string GetUserLocation()
        {
            // Returns an empty string when there is no GPS data. Outside the fixed longitude and
            // latitude box checked below, the fixed coordinate is sent instead of the real one.
            // Inside it, for example longitude 118.06 and latitude 24.45, the result is
            // "118.06,24.45".
            var gpsData = LBSService.Instance.GetNowGps();
            string location = "";
            if (gpsData != null)
            {
                if (gpsData.GpsLng > 118.0732803344726 || gpsData.GpsLng < 118.0517730712890
                                                       || gpsData.GpsLnt > 24.45715522766113 || gpsData.GpsLnt < 24.43723678588867 )
                {
                    location = "118.062362670898,24.4479541778564";
                }
                else
                {
                    location = $"{gpsData.GpsLng},{gpsData.GpsLnt}";
                }
            }
            return location;
        }
        

        /// <summary>
        /// data is sent as given under mode voice, without the SocketStr wrapping that the
        /// heartbeat uses.
        /// </summary>
        public void SendVoice(object data)
        {
            
            var soData = new SocketDataDto();
            soData.mode = "voice";
            soData.data = data;
            socketService.Send(soData);
        }

        public void SendThrow()
        {
            var soData = new SocketDataDto();
            soData.mode = "throw";
            socketService.Send(soData);
        }
    }
}
