/*
 * A table cell that displays one place's view model and reacts to taps. SetViewModle fills the
 * texts, loads the icon and rebuilds the label chips. The handlers set up in Awake read the view
 * model stored there, so they act on whichever place the cell was last given. Tapping the cell
 * opens the place details, the comment button opens its comments, and the love button toggles the
 * like through the service.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using FensaBex.UFrameComponent;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.UI;
namespace TaldeTec
{
    public class ScenicSpotPlaceItemView : IrregularTableViewCell
    {
        [SerializeField] private Image _placeIcon = null;
        [SerializeField] private Text _placeName = null;
        [SerializeField] private Text _loveCount = null;
        [SerializeField] private Text _commentCount = null;
        [SerializeField] private Toggle likeToggle;
        [SerializeField] private GameObject loveBtn;
        [SerializeField] private GameObject commentBtn;
        [SerializeField] private ItemList lableList;

        private ScenicSpotPlaceViewModel placeViewModel;

        /// <summary>
        /// Invoked with the place id after a love toggle has updated the cell.
        /// </summary>
        public Action<int> SetLikeCallback;
        

        public void Awake()
        {
            EventTriggerListener.Get(gameObject).OnClick +=
                (o)=>
                {
                    AudioManager.Instance.PlayAudio("click");
                    GuiManager.Instance.Open<PlaceInfoGui>(PlaceInfoController.PlaceDataType.Place, placeViewModel.PlaceId);
                };
            EventTriggerListener.Get(loveBtn.gameObject).OnClick +=
                async (o) =>
                {
                    AudioManager.Instance.PlayAudio("click");
                    // The service's answer becomes the new state, and the count then moves one
                    // step to match, clamped at zero; for example, 3 with a new like becomes 4.
                    placeViewModel.IsLove = await LoveService.Instance.SetLove(LoveType.Place, placeViewModel.PlaceId);
                    likeToggle.isOn = placeViewModel.IsLove;
                    var loveCount = placeViewModel.LoveCount;
                    loveCount += placeViewModel.IsLove ? 1 : -1;
                    loveCount = loveCount < 0 ? 0 : loveCount;
                    placeViewModel.LoveCount = loveCount;
                    _loveCount.text = LoveService.GetLoveNumStr(loveCount); 
                    if (SetLikeCallback != null)
                    {
                        SetLikeCallback(placeViewModel.PlaceId);
                    }
                };
            EventTriggerListener.Get(commentBtn.gameObject).OnClick +=
                (o) =>
                {
                    AudioManager.Instance.PlayAudio("click");
                    GuiManager.Instance.Open<CommentsGui>(CommentType.Place,LoveType.Place,placeViewModel.PlaceId);
                };
        }

        /// <summary>
        /// Texts are set at once; the icon is loaded from the server only when isIcon is set and
        /// IconName is not empty.
        /// </summary>
        public async void SetViewModle(ScenicSpotPlaceViewModel vm,bool isIcon = false)
        {
            placeViewModel = vm;
            likeToggle.isOn = placeViewModel.IsLove;
            _placeName.text = placeViewModel.PlaceName;
            _loveCount.text = LoveService.GetLoveNumStr(placeViewModel.LoveCount); 
            _commentCount.text = placeViewModel.CommentCount.ToString();
            if (isIcon && !string.IsNullOrEmpty(placeViewModel.IconName))
            {
                var iconTexture = await AssetCacheService.Instance.LoadTexture2DFromServer(vm.IconName);
                // Cells are reused while the download runs. If another view model was bound
                // meanwhile, this call stops, so the old icon and labels do not replace the new
                // ones.
                if (placeViewModel != vm)
                {
                    return;
                }
                UnityUtils.ChangeImageSprite(_placeIcon, iconTexture);
            }
            List<string> lables = new List<string>();
            // Lables is a comma-separated string, so "a,b" gives two chips; an empty or null value
            // resets the chips without adding any.
            if (!string.IsNullOrEmpty(vm.Lables))
            {
                var lablesString = vm.Lables.Split(',');
                for (int i = 0; i < lablesString.Length; i++)
                {
                    lables.Add(lablesString[i]);
                }
            }

            if (lableList != null)
            {
                lableList.Reset();
                for (int i = 0; i < lables.Count; i++)
                {
                    lableList.Refresh(i,lables[i], (data, obj) =>
                    {
                        obj.GetComponent<LabelItem>().SetNum(data);
                    });
                }
            }
        }

        private void SetLike(bool isLike)
        {
        }
    }
}
