/*
 * Fills one row of a booked ticket: name, count, image, validity range and the guest's real-name
 * details. Awake records the designed heights of the image, the real-name block and the row
 * itself. InitTicket sizes against those baselines, shrinking the row when the guest has no ID
 * number and restoring it otherwise, so repeated calls on a reused row do not compound.
 */
using System;
using FensaBex.Common;
using FensaBex.TaldeTec;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    public class CheckBookItem : uFrameComponent
    {
        private Image ticketImage;

        private Text ticketName;

        private Text effectiveTime;

        private Text ticketsNum;

        private Text realName;

        private Text readId;

        private Text touristsTitle;

        private RectTransform realNameList;

        private RectTransform image;

        /// <summary>
        /// Baseline heights, read once in Awake before InitTicket changes any size.
        /// </summary>
        private float imageHeight;

        private float realNameListHeight;

        private float rectTransformHeight;

        public void Awake()
        {
            var refs = GetComponent<GameObjectRef>();
            ticketImage = refs["TicketImage"].GetComponent<Image>();
            ticketName = refs["TicketsName"].GetComponent<Text>();
            effectiveTime = refs["EffectiveTime"].GetComponent<Text>();
            ticketsNum = refs["TicketsNum"].GetComponent<Text>();
            realName = refs["RealName"].GetComponent<Text>();
            readId = refs["ReadId"].GetComponent<Text>();
            touristsTitle = refs["AddTouristsTitle"].GetComponent<Text>();
            realNameList = refs["RealNameList"].GetComponent<RectTransform>();
            image = refs["Image"].GetComponent<RectTransform>();
            imageHeight = image.sizeDelta.y;
            realNameListHeight = realNameList.sizeDelta.y;
            rectTransformHeight = transform.GetComponent<RectTransform>().sizeDelta.y;
        }

        public async void InitTicket(MyTicketInfoDto data, MyTicketInfoItem item)
        {
            // With no ID number the real-name block is hidden and its height is taken off both the
            // image and the row. For example, an image of 300 and a block of 80 give 220.
            if (string.IsNullOrEmpty(item.id_card_no))
            {
                realNameList.transform.localScale = Vector3.zero;
                image.sizeDelta = new Vector2(image.sizeDelta.x, imageHeight - realNameListHeight);
                transform.GetComponent<RectTransform>().sizeDelta = new Vector2(transform.GetComponent<RectTransform>().sizeDelta.x, rectTransformHeight - realNameListHeight);
            }
            else
            {
                realNameList.transform.localScale = Vector3.one;
                image.sizeDelta = new Vector2(image.sizeDelta.x, imageHeight);
                transform.GetComponent<RectTransform>().sizeDelta = new Vector2(transform.GetComponent<RectTransform>().sizeDelta.x, rectTransformHeight);
            }

            ticketName.text = data.name;
            // Counts all items of the ticket, not just this row.
            ticketsNum.text = string.Format("X{0}", data.items.Count);
            // The remaining labels are written only after the texture has loaded.
            var tex = await AssetCacheService.Instance.LoadTexture2DFromServer(data.image);
            UnityUtils.ChangeImageSprite(ticketImage, tex);
            effectiveTime.text = string.Format("{0}至{1}", item.start_time.ToString("yyyy-MM-dd"), item.end_time.ToString("yyyy-MM-dd"));
            // Always one guest per row.
            touristsTitle.text = string.Format("{0}名游客", 1);
            realName.text = item.guest_name;
            readId.text = item.id_card_no;
        }
    }
}
