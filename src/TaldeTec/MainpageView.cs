/*
 * Main page view. In Awake it resolves MainpageController from the kernel container and sets its
 * own view model to the one the controller creates under the identifier "MainPage".
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using TaldeTec;
using uFrame.IOC;
using UnityEngine.Events;
using uFrame.MVVM.Bindings;
using uFrame.Kernel;

namespace TaldeTec
{
public class MainpageView : MainpageViewBase {

	private MainpageController controller;
	void Awake() {
		controller = uFrameKernel.Container.Resolve<MainpageController>();
		//bind view & view model
		ViewModelObject = controller.Create("MainPage");
	}
}
}
