/*
 * Renders one news item and acts on a tap. Awake resolves RestService from the uFrame container
 * and caches the child widgets by GameObjectRef key. SetData stores the NewsDto and redraws read
 * state, title, time, body and action label. A tap subscribes Conncet to
 * RestService.HttpPutConnect, asks MessageService to mark the message read, then dispatches on the
 * message type. SetData must have run before a tap, because every click step reads the stored DTO.
 */
using Assets.Code.MessageCenter.Services;
using FensaBex.Common;
using TaldeTec;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class NewsTemplate : MonoBehaviour, IPointerClickHandler
    {
        private readonly Color32 gray1 = new Color32(160, 160, 160, 255);
        private readonly Color32 gray2 = new Color32(94, 87, 71, 255);
        private readonly Color32 orange = new Color32(251, 118, 43, 255);
        private NewsDto mNewsDto;
        private Text mNewsTitle;
        private GameObject mRead;
        private GameObject mReaded;
        private Text mTypeText;
        private Text mContent;
        private Text mTime;

        private RestService RestService { get; set; }

        /// <summary>
        /// Each tap adds one Conncet subscription, which stays until the next HttpPutConnect event
        /// runs it.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            RestService.HttpPutConnect += Conncet;
            UpdateState();
            PointerClick();
        }

        private void Awake()
        {
            Initialize();
        }


        private void Initialize()
        {
            RestService = uFrameKernel.Container.Resolve<RestService>();
            var refs = GetComponent<GameObjectRef>();
            mRead = refs["Read"];
            mReaded = refs["Readed"];
            mNewsTitle = refs["NewsTitle"].GetComponent<Text>();
            mTime = refs["Time"].GetComponent<Text>();
            mContent = refs["Content"].GetComponent<Text>();
            mTypeText = refs["TypeText"].GetComponent<Text>();

        }

        /// <summary>
        /// 服务器更改消息的读取状态
        /// </summary>
        void UpdateState()
        {
            MessageService.Instance.ReadMessage(mNewsDto.Id.ToString());
        }

        /// <summary>
        /// 界面显示
        /// </summary>
        /// <param name="newsDto"></param>
        public void SetData(NewsDto newsDto)
        {
            mNewsDto = newsDto;
            ShowRead();
            ShowNewsType();
            ShowTime();
            ShowContent();
            ShowTypeText();
        }

        /// <summary>
        /// 已读或者未读
        /// </summary>
        private void ShowRead()
        {
            // Read items show the Readed marker with a grey body and label; unread items show the
            // Read marker, a darker body and an orange label.
            if (mNewsDto.ReadState)
            {
                mRead.SetActive(false);
                mReaded.SetActive(true);
                mContent.color = gray1;
                mTypeText.color = gray1;
            }
            else
            {
                mRead.SetActive(true);
                mReaded.SetActive(false);
                mContent.color = gray2;
                mTypeText.color = orange;
            }
        }

        /// <summary>
        /// 快讯消息类型
        /// </summary>
        private void ShowNewsType()
        {
            // Only Activity, Path and Signet set a title here; other types, such as System, keep
            // the title's previous text.
            if (mNewsDto.Type == MessageType.Activity)
            {
                mNewsTitle.text = "奖励提醒";
            }
            else if (mNewsDto.Type == MessageType.Path)
            {
                mNewsTitle.text = "路线提醒";
            }
            else if (mNewsDto.Type == MessageType.Signet)
            {
                mNewsTitle.text = "盖章提醒";
            }
        }

        private void ShowTypeText()
        {
            // Picks the action label per type; as with the title, unlisted types leave the label
            // unchanged.
            if (mNewsDto.Type == MessageType.Activity)
            {
                mTypeText.text = "查看奖励>>";
            }
            else if (mNewsDto.Type == MessageType.Path)
            {
                mTypeText.text = "查看路线>>";
            }
            else if (mNewsDto.Type == MessageType.Signet)
            {
                mTypeText.text = "查看地图>>";
            }
        }

        private void ShowTime()
        {
            mTime.text = SetTime(mNewsDto.GetTime, System.DateTime.Now);
        }

        private string SetTime(System.DateTime t, System.DateTime now)
        {
            // On the same calendar day (year included) this gives hour:minute with only the minute
            // zero-padded, e.g. 9:05. Other days give month and day with 月 and 日 and no year, e.g.
            // 3月7日.
            if (System.DateTime.Compare(t.Date, now.Date) == 0)
            {
                if (t.Minute < 10)
                    return t.Hour + ":0" + t.Minute;
                else
                    return t.Hour + ":" + t.Minute;
            }
            else
            {
                return t.Month + "月" + t.Day + "日";
            }
        }

        private void ShowContent()
        {
            mContent.text = mNewsDto.MessageContent;
        }

        #region 点击链接目标

        /// <summary>
        /// 去领奖
        /// </summary>
        void ToAward()
        {

        }

        /// <summary>
        /// 去路线
        /// </summary>
        void ToPathDetail()
        {
            print("路线信息");
        }

        /// <summary>
        /// 去印章
        /// </summary>
        void ToSigent()
        {
            // Closes the news center first, then parses Parameter as the place id. int.Parse
            // throws if Parameter is null or not an integer, and by then the close has already
            // happened. The id is published in a ClickMessageEvent of the Signet type.
            print("印章消息" + mNewsDto.Parameter);
            GuiManager.Instance.Close("NewsCenterGui");
            int paceId = int.Parse(mNewsDto.Parameter);
            uFrameKernel.Instance.Publish(new ClickMessageEvent() { messageType = MessageType.Signet, PlaceId = paceId });
        }

        void Conncet(bool disconnect)
        {
            // Because the handler unsubscribes inside itself, it runs once per subscription; the
            // bool argument is ignored.
            RestService.HttpPutConnect -= Conncet;
        }

        /// <summary>
        /// 根据类型进行跳转
        /// </summary>
        void PointerClick()
        {
            // Dispatches on the stored type; Signet goes through ToSigent, which needs Parameter
            // to hold a place id.
            if (mNewsDto.Type == MessageType.Activity)
            {
                ToAward();
            }
            else if (mNewsDto.Type == MessageType.Path)
            {
            }
            else if (mNewsDto.Type == MessageType.Signet)
            {
                ToSigent();
            }
        }

        #endregion
    }
}
