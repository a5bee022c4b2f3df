/*
 * Handles the three main page commands. Locate and ARLocate first ask MapService whether the
 * user's position lies inside the area. If it does not, they show a toast and stop. Otherwise they
 * publish a ClickMainpageBtnEvent. VirtualLoc publishes its event with no position check.
 */
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using uFrame.MVVM;
using uFrame.IOC;

namespace TaldeTec
{
/// MainpageController控制器（uFrame自动生成）
public class MainpageController : MainpageControllerBase
{
	/// <summary>
	/// Caches the view model passed to InitializeMainpage; each later initialization replaces it.
	/// </summary>
	private MainpageViewModel _viewModel;
    [Inject]
    public LineService LineService
    {
        get;
        set;
    }
    [Inject]
    public RouteService RouteService
    {
        get;
        set;
    }
	public override void InitializeMainpage(MainpageViewModel viewModel)
	{
		base.InitializeMainpage(viewModel);
		_viewModel = viewModel;
	}
    public override void Locate(MainpageViewModel viewModel)
    {
        base.Locate(viewModel);
        // The early return means no event is published while the position is outside the area.
        if (!MapService.Instance.IsUserPosInArea())
        {
            FensaBex.Common.TipManager.Instance.Toast("当前不在景区内");
            return;
        }
        // ClickLocalize marks this as the Locate path; ARLocate publishes PressLocalize instead.
        Publish(new ClickMainpageBtnEvent { MainType = MainBtnType.ClickLocalize });
    }
	public override void ARLocate(MainpageViewModel viewModel)
	{
        base.ARLocate(viewModel);
        if (!MapService.Instance.IsUserPosInArea())
        {
            FensaBex.Common.TipManager.Instance.Toast("当前不在景区内");
            return;
        }
        Publish(new ClickMainpageBtnEvent { MainType = MainBtnType.PressLocalize });
    }
	public override void VirtualLoc(MainpageViewModel viewModel)
	{
		base.VirtualLoc(viewModel);
        // Published unconditionally, so virtual location works wherever the user is.
        Publish(new ClickMainpageBtnEvent { MainType = MainBtnType.ClickVirtualLoc });
	}
}
}
