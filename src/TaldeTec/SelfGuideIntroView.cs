/*
 * Fills the introduction section of a package detail page: tour name, intro text, tag labels and a
 * cover image. Init must run first, because it looks up the child widgets by name through
 * GameObjectRef and wires the phone and notice buttons. SetData then writes a PackageTourInfoDto
 * into those widgets. OnNoticeClick lets the owner react to the notice button without this view
 * knowing what it opens.
 */
using System;
using System.Threading.Tasks;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

// 介绍
namespace TaldeTec
{
    public class SelfGuideIntroView : MonoBehaviour
    {
        Text tourName, introduceStr;
        RawImage contentImage;
        ItemList labels;

        public Action OnNoticeClick;
        RectTransform introRect;

        public void Init()
        {
            GameObjectRef gameObjectRef = GetComponent<GameObjectRef>();
            tourName = gameObjectRef["TourName"].GetComponent<Text>();
            introduceStr = gameObjectRef["IntroduceStr"].GetComponent<Text>();
            contentImage = gameObjectRef["ContentImage"].GetComponent<RawImage>();
            labels = gameObjectRef["Labels"].GetComponent<ItemList>();

            EventTriggerListener.Get(gameObjectRef["PhotoStr"]).OnClick +=
                delegate
                {
                    AudioManager.Instance.PlayAudio("click");
                    // Asks for confirmation before dialing; only the confirm action opens the
                    // phone URL built from PhoneFormat and the service number.
                    TipManager.Instance.ShowNewPop3(GeneralText.FensaBexPhoneNumber, GeneralText.PopTitle1,
                        "确定要拨打客服电话吗？", "确认", "取消",
                        () => { Application.OpenURL(string.Format(GeneralText.PhoneFormat, GeneralText.FensaBexPhoneNumber)); },
                        messageColor: "FFBA27");
                };
            EventTriggerListener.Get(gameObjectRef["NoticeBtn"]).OnClick += delegate
            {
                AudioManager.Instance.PlayAudio("click");
                OnNoticeClick?.Invoke();
            };

            introRect = transform.rectTransform();
        }

        public async Task SetData(PackageTourInfoDto dto)
        {
            tourName.text = dto.name;
            introduceStr.text = dto.intro;
            // Each tag goes into the label slot with the same index, and slots past the tag count
            // are hidden. For example, three tags after an earlier five leave slots 3 and 4
            // inactive.
            for (int i = 0; i < dto.tag.Length; i++)
            {
                labels.Refresh(i, dto.tag[i], DrawLabel);
            }

            for (int i = dto.tag.Length; i < labels.Count; i++)
            {
                labels[i].SetActive(false);
            }

            // Only the first image is shown; a null or empty array leaves the previous texture in
            // place.
            if (dto.travel_package_image != null && dto.travel_package_image.Length > 0)
            {
                contentImage.texture = await AssetCacheService.Instance.LoadTexture2DFromServer(dto.travel_package_image[0]);
            }

            // The text is rebuilt before the whole section, so the section measures the text's new
            // height.
            LayoutRebuilder.ForceRebuildLayoutImmediate(introduceStr.rectTransform);
            LayoutRebuilder.ForceRebuildLayoutImmediate(introRect);
        }

        void DrawLabel(string n, GameObject obj)
        {
            obj.GetComponent<LabelItem>().SetNum(n);
        }
    }
}
