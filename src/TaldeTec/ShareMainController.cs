/*
 * Handles share requests from the share screen. Each share command records its target platform and
 * then runs CreatePic. CreatePic waits for the shared content, captures the area of the
 * "ShareGuiBG" element to a PNG and passes the file to ShareService. ShareService's three result
 * events are subscribed only while a share is pending and are released after the first result.
 */
using System;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

using UniRx;

namespace TaldeTec
{
    public class ShareMainController : ShareMainControllerBase
    {
	    /// <summary>
	    /// Shared by the share handlers and FinishShot; the capture callback reads whichever
	    /// platform was set last.
	    /// </summary>
	    private cn.sharesdk.unity3d.PlatformType _platformType;

        public override void InitializeShareMain(ShareMainViewModel viewModel)
        {
            base.InitializeShareMain (viewModel);
            
        }
        

        public override void Pop(ShareMainViewModel viewModel)
        {
            base.Pop (viewModel);
            // Fills appName from the application's product name each time Pop runs.
            viewModel.appName = Application.productName;
        }

        private async void CreatePic()
        {
	        // GameObject.Find only finds active objects. If no object is named "ShareGuiBG", the
	        // GetComponent call throws.
	        var RectTransform = GameObject.Find("ShareGuiBG").GetComponent<RectTransform>();
	        Debugger.Log(RectTransform.sizeDelta);
	        // The capture starts at (32, 200) and takes the element's size. ScreenShot later
	        // scales all four values by ScreenManager.multiplyNum.
	        var rect = new Rect(32f, 200f, RectTransform.rect.width, RectTransform.rect.height);
	        // The screenshot starts only after the awaited content call completes.
	        await ActivityShareService.Instance.GetCompleteShare(ShareType.Figure);
	        CaptureScreenService.Instance.SetScreenShot(rect, FinishShot);
        }
        
        

        public override void ShareWX(ShareMainViewModel viewModel)
        {
            base.ShareWX(viewModel);
	        _platformType = cn.sharesdk.unity3d.PlatformType.WeChat;
	        CreatePic();
        }

        public override void ShareQQ(ShareMainViewModel viewModel)
        {
            base.ShareQQ(viewModel);
            
	        _platformType = cn.sharesdk.unity3d.PlatformType.QQ;
	        CreatePic();
        }

        public override void ShareWEIBO(ShareMainViewModel viewModel)
        {
            base.ShareWEIBO(viewModel);
	        _platformType = cn.sharesdk.unity3d.PlatformType.SinaWeibo;
	        CreatePic();
        }

        public override void ShareWXFriend(ShareMainViewModel viewModel)
        {
            base.ShareWXFriend(viewModel);
	        _platformType = cn.sharesdk.unity3d.PlatformType.WeChatMoments;
	        CreatePic();
        }
      

	    private void FinishShot(string v1, Texture2D t2d)
	    {
		    // v1 is the PNG path saved by ScreenShot. The three handlers are added before SetShare
		    // so that the SDK's result reaches them.
		    ShareService.Instance.ShareFail += OnShareFail;
		    ShareService.Instance.ShareSuccess += OnShareSuccess;
		    ShareService.Instance.ShareCancel += OnShareCancel;

		    ShareService.Instance.SetShare(_platformType, ShareService.Instance.SetImagePath(v1));
	    }

	    private void OnShareSuccess()
	    {
		    TipManager.Instance.Toast("分享成功");
		    ClerShareEvents();
	    }

	    private void OnShareFail()
	    {
		    TipManager.Instance.Toast("分享失败");
		    ClerShareEvents();
	    }

	    private void OnShareCancel()
	    {
		    ClerShareEvents();
	    }

	    /// <summary>
	    /// Each result handler calls this, so all three subscriptions are removed after one result.
	    /// The null check skips an event that has no subscribers.
	    /// </summary>
	    private void ClerShareEvents()
	    {
		    if(ShareService.Instance.ShareFail != null)
			    ShareService.Instance.ShareFail -= OnShareFail;
		    if (ShareService.Instance.ShareSuccess != null)
			    ShareService.Instance.ShareSuccess -= OnShareSuccess;
		    if(ShareService.Instance.ShareCancel != null)
			    ShareService.Instance.ShareCancel -= OnShareCancel;
	    }        

        public override void BackBtn(ShareMainViewModel viewModel)
        {
            base.BackBtn (viewModel);
            GuiManager.Instance.Close("ShareGui");
        }
    }
}
