/*
 * Shows an activity popup with two views: a poster ("souvenir") taken from the FreeBuy activity,
 * or from PackageReserve when FreeBuy is absent, and a gift pack view that lists rewards grouped
 * by award id. OnInitDataStart first picks the data and reveals the poster view, then loads the
 * poster image and fills the reward list. Views are shown and hidden by moving them instantly to
 * local x 0 or x 1000, not by deactivating them. Close hides both views, removes both activity
 * types from ActivityManager and clears the stored data, so the next open reads the activities
 * again.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
#pragma warning disable 0649

    public class ActivityShowGui : BaseGui
    {
        private ItemList rewards;

        private GameObject giftBagView;
        private GameObject souvenirView;

        private Image souvenirBg;
        /// <summary>
        /// Source of the poster; null when neither FreeBuy nor PackageReserve is available.
        /// </summary>
        private ActivityData souvenirData;
        private ActivityData giftBagData;

        public override void Init()
        {
            base.Init();

            var refs = GetComponent<GameObjectRef>();

            rewards = refs["Content"].GetComponent<ItemList>();
            giftBagView = refs["GiftView"];
            souvenirView = refs["SouvenirView"];
            souvenirBg = refs["SouvenirBg"].GetComponent<Image>();

            EventTriggerListener.Get(refs["Close"]).OnClick += o =>
            {
                // Closing the poster reveals the gift pack only if there is one; giftBagData is
                // never set here, so otherwise the popup closes.
                if (HasGiftBag())
                {
                    ShowSouvenirView(false);
                    ShowGiftBagView(true);
                }
                else
                {
                    GuiManager.Instance.Close(this);
                }
            };
            EventTriggerListener.Get(refs["GetGiftBagBtn"]).OnClick += GetGiftBag_OnClick;
            EventTriggerListener.Get(refs["GetSouvenirBtn"]).OnClick += GetSouvenir_OnClick;
        }

        public override void OnInitDataStart()
        {
            // GetData must run first because InitSouvenir and InitGiftBag read the fields it sets.
            // InitSouvenir is async void and is not awaited, so the base call can finish before
            // the poster texture arrives.
            GetData();
            InitSouvenir();
            InitGiftBag();
            base.OnInitDataStart();
        }

        public override void Close()
        {
            base.Close();

            ShowGiftBagView(false);
            ShowSouvenirView(false);
            // Removing both activity types from the manager keeps the same popup data from being
            // found again on the next open.
            ClearData();
        }

        private void GetData()
        {
            // FreeBuy wins; PackageReserve is only looked up when FreeBuy returns null, and with
            // neither the poster view stays hidden.
            souvenirData = ActivityManager.Instance.GetActivity(ActivityType.FreeBuy);

            if (souvenirData == null)
            {
                souvenirData = ActivityManager.Instance.GetActivity(ActivityType.PackageReserve);
            }

            if (souvenirData != null)
            {
                ShowSouvenirView(true);
            }
        }

        private void ClearData()
        {
            ActivityManager.Instance.RemoveActivity(ActivityType.FreeBuy);
            ActivityManager.Instance.RemoveActivity(ActivityType.PackageReserve);
            giftBagData = null;
            souvenirData = null;
        }

        private bool HasGiftBag()
        {
            return giftBagData != null;
        }

        private void ShowGiftBagView(bool isShow)
        {
            // A zero-duration tween moves the view at once; hidden means shifted to local x 1000
            // while still active.
            giftBagView.transform.DOLocalMoveX(isShow ? 0 : 1000, 0f);
        }

        private void ShowSouvenirView(bool isShow)
        {
            souvenirView.transform.DOLocalMoveX(isShow ? 0 : 1000, 0f);
        }

        private void InitGiftBag()
        {
            // The list is reset before the null check, so rows from a previous open are cleared
            // even when there is no gift pack.
            rewards.Reset();
            if (giftBagData != null)
            {
                var itemData = new List<GiftItemData>();
                var itemDic = new Dictionary<int, GiftItemData>();
                // A null awards array makes the loop run zero times, leaving an empty list.
                for (int i = 0; giftBagData.awards != null && i < giftBagData.awards.Length; i++)
                {
                    // Duplicate ids merge into one row in first-seen order: ids [5, 5, 7] give a
                    // row for 5 with Count 2 and a row for 7 with Count 1. Image and name come
                    // from the first occurrence.
                    if (!itemDic.ContainsKey(giftBagData.awards[i].id))
                    {
                        itemDic.Add(giftBagData.awards[i].id,
                            new GiftItemData()
                            {
                                Count = 1,
                                Image = giftBagData.awards[i].image,
                                Name = giftBagData.awards[i].name
                            });
                        itemData.Add(itemDic[giftBagData.awards[i].id]);
                    }
                    else
                    {
                        itemDic[giftBagData.awards[i].id].Count++;
                    }
                }

                for (int i = 0; i < itemData.Count; i++)
                {
                    rewards.Refresh(i, itemData[i],
                        async (dto, o) =>
                        {
                            var item = o.GetComponent<GiftBagRewardItem>();
                            item.ItemName.text = dto.Name;
                            // Count starts at 1 here, so the label is shown on every row this
                            // method builds.
                            item.Count.gameObject.SetActive(dto.Count != 0);
                            item.Count.text = dto.Count.ToString();
                            // Name and count are set right away; the icon changes only once the
                            // texture load completes.
                            item.Icon.ChangeImageSprite(await AssetCacheService.Instance.LoadTexture2DFromServer(dto.Image));
                        });
                }
            }
        }

        private async void InitSouvenir()
        {
            // The null-conditional covers both missing data and an empty poster URL; in either
            // case the background is left unchanged.
            if (!string.IsNullOrEmpty(souvenirData?.poster))
            {
                souvenirBg.ChangeImageSprite(await AssetCacheService.Instance.LoadTexture2DFromServer(souvenirData.poster));
                // Resizes the image to the loaded texture's pixel size.
                souvenirBg.SetNativeSize();
            }
        }

        private void GetSouvenir_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        private void GetGiftBag_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        /// <summary>
        /// One row per distinct award id, with Count holding how many times that id appeared.
        /// </summary>
        public class GiftItemData
        {
            public int Count;
            public string Image;
            public string Name;
        }
    }
}
