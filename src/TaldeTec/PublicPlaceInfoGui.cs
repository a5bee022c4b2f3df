/*
 * Shows details for a public place whose id is the first open argument, and reloads through the
 * controller only when that id changes.
 */
using FensaBex.Common;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class PublicPlaceInfoGui : BaseGui
    {
        Text intro;
        RectTransform textItem;
        GameObject allIntro;
        float deltaHeight;

        RectTransform centerObj;
        Vector3 firstObjPos;


        PublicPlaceDetailInfoView _view;
        PublicPlaceDetailInfoController _controller;


        public override void Init()
        {
            base.Init();
            _controller = uFrameKernel.Container.Resolve<PublicPlaceDetailInfoController>();
            var refs = GetComponent<GameObjectRef>();
            centerObj = refs["Center"].GetComponent<RectTransform>();

            _view = refs["View"].GetComponent<PublicPlaceDetailInfoView>();

            _view.ViewModelObject = _controller.Create("PublicPlace");
            // Baseline for SetArgs, so repeated opens do not add up the offset.
            firstObjPos = centerObj.anchoredPosition;
        }

        public override void SetArgs()
        {
            base.SetArgs();
            _view.PublicPlaceDetailInfo.PublicPlaceId= (int)args[0];
            // Lowers the center by |y × (scale − 1) / 2| from the stored position: y -200 at
            // screen scale 1.2 becomes -220.
            centerObj.anchoredPosition = new Vector3(firstObjPos.x, firstObjPos.y - Mathf.Abs(firstObjPos.y * (ScreenManager.screenLocalScale - 1) / 2f), 0);



        }

        public override async void OnInitDataStart()
        {
            // _lastPlaceId starts at -1, so the first open always loads. IdChange runs before
            // SetView fills the view.
            if (_lastPlaceId != _view.PublicPlaceDetailInfo.PublicPlaceId)
            {
                await _controller.IdChange();
                await _view.SetView();
            }
            _lastPlaceId = _view.PublicPlaceDetailInfo.PublicPlaceId;
            base.OnInitDataStart();
        }
        int _lastPlaceId = -1;

    }
}
