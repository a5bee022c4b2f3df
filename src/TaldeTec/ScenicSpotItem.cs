/*
 * A reusable table cell for a scenic spot that shows its name, like and comment counts, a cover
 * image from the server and a row of tags. Tapping it opens the place's detail screen. The cover
 * arrives asynchronously, so a counter drops any result that belongs to an earlier SetData call.
 */
using System;
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class ScenicSpotItem : IrregularTableViewCell
    {
        [SerializeField] private Image _placeIcon;

        [SerializeField] private Text _placeName;

        [SerializeField] private Text _loveCount;

        [SerializeField] private Text _commentCount;

        [SerializeField] private Toggle likeToggle;

        [SerializeField] private GameObject loveBtn;

        [SerializeField] private GameObject commentBtn;

        [SerializeField] private ItemList lableList;

        private ScenicSpotPlaceDto placeViewModel;

        private int setDataVersion;

        public System.Action<int> SetLikeCallback;

        private void Awake()
        {
            EventTriggerListener.Get(gameObject).OnClick += (o) =>
            {
                AudioManager.Instance.PlayAudio("click");
                // Uses the id of the last spot passed to SetData.
                GuiManager.Instance.Open<PlaceInfoGui>(PlaceInfoController.PlaceDataType.Place, placeViewModel.id);
            };
        }

        public async void SetData(ScenicSpotPlaceDto dto)
        {
            placeViewModel = dto;
            // Say the cell is rebound while a texture loads: version 1 for spot A, then version 2
            // for spot B. When A's texture arrives, 1 != 2, so it is discarded and that old call
            // ends before it touches the tags.
            int version = ++setDataVersion;
            likeToggle.isOn = dto.is_love;
            _placeName.text = dto.name;
            _loveCount.text = LoveService.GetLoveNumStr(dto.like_num);
            _commentCount.text = dto.comment_num.ToString();
            if (!string.IsNullOrEmpty(dto.ticket_cover))
            {
                var texture = await AssetCacheService.Instance.LoadTexture2DFromServer(dto.ticket_cover);
                if (version != setDataVersion) return;
                _placeIcon.ChangeImageSprite(texture);
            }

            // 标签
            List<string> labels = new List<string>();
            if (!String.IsNullOrEmpty(dto.labels))
            {
                // Tags are comma-separated, so "a,b" gives two tag items; a null or empty string
                // gives none.
                string[] arrLabels = dto.labels.Split(',');
                for (int j = 0; j < arrLabels.Length; j++)
                {
                    labels.Add(arrLabels[j]);
                }
            }

            if (this.lableList!=null)
            {
                // Clears the tags left from the previous binding before adding the new ones.
                this.lableList.Reset();
                for (int n = 0; n < labels.Count; n++)
                {
                    lableList.Refresh(n,labels[n], delegate (string data, GameObject obj) {
                        obj.GetComponent<LabelItem>().SetNum(data);
                    });
                }
            }
        }

        public override Vector2 GetSize()
        {
            return base.GetSize();
        }
    }
}
