/*
 * Renders one message item and reports it as read when tapped. Awake caches the child widgets
 * through their GameObjectRef keys. SetData stores the NewsDto and redraws the read marker,
 * colours, title, fixed label, time and body. A click passes the stored message id, as a string,
 * to MessageService. SetData must run before any click, because the click reads the stored DTO,
 * and the click itself leaves the item's visuals unchanged.
 */
using System;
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
    public class InformTemplate : MonoBehaviour, IPointerClickHandler
    {
        private readonly Color32 gray1 = new Color32(160, 160, 160, 255);
        private readonly Color32 gray2 = new Color32(94, 87, 71, 255);
        private readonly Color32 orange = new Color32(251, 118, 43, 255);
        private Text mContent;
        private NewsDto mNewsDto;
        private Text mNewsTitle;
        private GameObject mRead;
        private GameObject mReaded;
        private Text mTime;
        private Text mTypeText;


        public void OnPointerClick(PointerEventData eventData)
        {
            UpdateState();
        }

        private void Awake()
        {
            Initialize();
        }

        private void Initialize()
        {
            var refs = GetComponent<GameObjectRef>();
            mRead = refs["Read"];
            mReaded = refs["Readed"];
            mNewsTitle = refs["NewsTitle"].GetComponent<Text>();
            mTime = refs["Time"].GetComponent<Text>();
            mContent = refs["Content"].GetComponent<Text>();
            mTypeText = refs["TypeText"].GetComponent<Text>();
        }

        private void UpdateState()
        {
            MessageService.Instance.ReadMessage(mNewsDto.Id.ToString());
        }

        public void SetData(NewsDto newsDto)
        {
            mNewsDto = newsDto;
            ShowRead();
            ShowNewsType();
            ShowTypeText();
            ShowTime();
            ShowContent();
        }

        #region 消息类型

        /// <summary>
        /// Read items show the Readed marker and grey out both body and label; unread items show
        /// the Read marker, a darker body and an orange label.
        /// </summary>
        private void ShowRead()
        {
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
        /// Only the four listed message types set a title; any other type leaves the title with
        /// whatever text it already had.
        /// </summary>
        private void ShowNewsType()
        {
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
            else if (mNewsDto.Type == MessageType.System)
            {
                mNewsTitle.text = "系统消息";
            }
        }

        private void ShowTypeText()
        {
            mTypeText.text = "点击查看";
        }

        private void ShowTime()
        {
            mTime.text = SetTime(mNewsDto.GetTime, DateTime.Now);
        }

        /// <summary>
        /// On the same calendar day (year included) this gives hour:minute with only the minute
        /// zero-padded, e.g. 9:05 or 14:30. Any other day gives month and day with the 月 and 日
        /// markers and no year, e.g. 3月7日.
        /// </summary>
        private string SetTime(DateTime t, DateTime now)
        {
            if (DateTime.Compare(t.Date, now.Date) == 0)
            {
                if (t.Minute < 10)
                    return t.Hour + ":0" + t.Minute;

                return t.Hour + ":" + t.Minute;
            }
            return t.Month + "月" + t.Day + "日";
        }

        private void ShowContent()
        {
            mContent.text = mNewsDto.MessageContent;
        }

        #endregion
    }
}
