/*
 * Screen that, when opened with a code and a package id, shows a WeChat and QQ share panel over
 * itself. Cancelling or failing the share closes the screen; a successful share records it for the
 * package through SettingService and publishes RefreshSelfGuideEntryEvent.
 */
using System.Collections.Generic;
using FensaBex.Common;
using cn.sharesdk.unity3d;
using TaldeTec;
using FensaBex.TaldeTec.View;
using FensaBex.UFrameComponent;

public class InterpretRightGui : BaseGui
{
    private ThirdShareGui _thirdShareGui;
    private int packageId;
    private int packageItemId;
    public override void Init()
    {
        base.Init();
        var refs = GetComponent<GameObjectRef>();

    }

    public override void SetArgs()
    {
        base.SetArgs();
        if (args.Length >= 2)
        {
            OnShareBtn(args[0].ToString());
            // args[1] must print as an integer for int.Parse; only OnShareSuccess reads packageId.
            packageId = int.Parse(args[1].ToString());
        }
    }


    public override void Close()
    {
        _thirdShareGui = null;
        base.Close();
    }

    /// <summary>
    /// The share panel is created once and cached in _thirdShareGui; later calls only set the
    /// offered platforms again.
    /// </summary>
    private async void OnShareBtn(string code)
    {
        if (_thirdShareGui == null)
        {
            _thirdShareGui = await GuiManager.Instance.CreateUIGameObject<ThirdShareGui>(transform, false);
            _thirdShareGui.shareCancelClick += ShareCancel;
            _thirdShareGui.shareFail += ShareCancel;
            _thirdShareGui.shareSuccess += OnShareSuccess;
        }
        _thirdShareGui.SetPlatformType(new List<PlatformType>() { PlatformType.WeChat, PlatformType.QQ });
    }

    private void OnShareSuccess()
    {
        TipManager.Instance.Toast("发送成功");
        if (_thirdShareGui != null)
        {
            // Unsubscribing and dropping the reference makes the next OnShareBtn build a fresh
            // panel.
            _thirdShareGui.shareSuccess -= OnShareSuccess;
            _thirdShareGui.shareCancelClick -= ShareCancel;
            _thirdShareGui.shareFail -= ShareCancel;
            _thirdShareGui = null;

            SettingService.Instance.SetSelfGuideRecordShare(packageId);
            Publish(new RefreshSelfGuideEntryEvent());
        }
    }

    private void ShareCancel()
    {
        GuiManager.Instance.Close(this);
    }
}
