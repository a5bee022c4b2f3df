/*
 * Holds the scene-wide popups, toast, busy indicator, touch mask and keyboard notice, and exposes
 * them through a static Instance set in Awake. HTTP busy start and end callbacks show the busyness
 * panel. Once the kernel loads, a busy timeout or a successful CheckNetworkEvent lowers the HTTP
 * busy count, and the timeout also re-runs the network check. The popup and network-check calls
 * first publish SetTouchEnableEvent with Enable true, which the handler here turns into hiding
 * MaskGo.
 */
using UniRx;
using UnityEngine;
using uFrame.Kernel;
using TaldeTec;
using FensaBex.TaldeTec.View;
using FensaBex.UFrameComponent;

namespace FensaBex.Common
{
	/// <summary>
	/// 弹窗提示管理类
	/// </summary>
	public class TipManager : uFrameComponent
	{
		public static TipManager Instance
		{
			get;
			private set;
		}

		public ShowPop newShowpop1;
		public ShowPop newShowpop2;
		public ShowPop newShowpop3;

		public Toast toast;
		public Busyness busyness;
		public GameObject MaskGo;
		public GameObject KeyBoard;

		CheckNetwork checkNetwork;

		public void Awake()
		{
			// The last instance to wake overwrites any earlier reference.
			Instance = this;
			HttpBusyness.GetInstance().onBusynessStart = OnBusynessStart;
			HttpBusyness.GetInstance().onBusynessEnd = OnBusynessEnd;
			checkNetwork = transform.GetComponent<CheckNetwork>();
		}

		public override void KernelLoaded()
		{
			base.KernelLoaded();
			busyness.OverTimeAction = () =>
			{
				HttpBusyness.GetInstance().BusynessCountDescending();
				checkNetwork.ReCheck();
			};
			this.OnEvent<CheckNetworkEvent>().Subscribe(p =>
			{
				if (p.IsOK)
				{
					HttpBusyness.GetInstance().BusynessCountDescending();
				}
			}).DisposeWith(this);
			this.OnEvent<SetTouchEnableEvent>().Subscribe(evt =>
			{
				// The mask is active exactly while touch is reported as disabled.
				MaskGo.SetActive(!evt.Enable);
			}).DisposeWith(this);
		}

		private void OnBusynessEnd(params object[] panelArgs)
		{
			// Both busy callbacks do nothing while busyness is unassigned.
			if (busyness != null)
			{
				busyness.gameObject.SetActive(true);
				busyness.AppearEnd(panelArgs);
			}
		}

		private void OnBusynessStart(params object[] panelArgs)
		{
			if (busyness != null)
			{
				busyness.gameObject.SetActive(true);
				busyness.AppearStart(panelArgs);
			}
		}

		public void ShowNewPop1(string message, string title = "", string ok = "确认", string cancle = "取消", System.Action okAction = null, System.Action cancleAction = null, string messageColor = "555555")
		{
			this.Publish(
				new SetTouchEnableEvent
				{
					Enable = true
				}
			);
			if (newShowpop1 != null)
			{
				newShowpop1.gameObject.SetActive(true);
				// The coroutine runs on the popup's own component, so it stops if that popup's
				// object is deactivated, for instance by CloseNewPop.
				newShowpop1.StartCoroutine(newShowpop1.ShowMessage1(message, title, ok, cancle, okAction, cancleAction, messageColor));
			}
		}

		public void ShowNewPop2(string message, string title = "", string ok = "确认", System.Action okAction = null, System.Action cancleAction = null, string messageColor = "555555")
		{
			this.Publish(
				new SetTouchEnableEvent
				{
					Enable = true
				}
			);
			if (newShowpop2 != null)
			{
				newShowpop2.gameObject.SetActive(true);
				// This single-button variant takes no cancel label, yet still forwards
				// cancleAction.
				newShowpop2.StartCoroutine(newShowpop2.ShowMessage2(message, title, ok, okAction, cancleAction, messageColor));

			}
		}

		public void ShowNewPop3(string message, string title = "", string subtitle = "", string ok = "确认", string cancle = "取消", System.Action okAction = null, System.Action cancleAction = null, string messageColor = "555555")
		{
			this.Publish(
				new SetTouchEnableEvent
				{
					Enable = true
				}
			);
			if (newShowpop3 != null)
			{
				newShowpop3.gameObject.SetActive(true);
				newShowpop3.StartCoroutine(newShowpop3.ShowMessage3(message, title, subtitle, ok, cancle, okAction, cancleAction, messageColor));

			}
		}

		public void CloseNewPop()
		{
			// Hides all three popups without null checks, so all three fields must be assigned
			// before this is called.
			newShowpop1.gameObject.SetActive(false);
			newShowpop2.gameObject.SetActive(false);
			newShowpop3.gameObject.SetActive(false);
		}
		/// <summary>
		/// 是否有弹窗展示在最前面
		/// </summary>
		public bool IsNewPopFront()
		{
			// True if at least one popup is active itself, regardless of whether its parents are
			// active.
			return newShowpop1.gameObject.activeSelf || newShowpop2.gameObject.activeSelf || newShowpop3.gameObject.activeSelf;
		}

		public void Toast(string message)
		{
			if (toast != null)
			{
				toast.ShowMessage(message);
			}
		}

		public void CheckNet()
		{
			this.Publish(
				new SetTouchEnableEvent
				{
					Enable = true
				}
			);
			if (checkNetwork != null)
			{
				// CheckNet calls Check and ReCheckNet calls ReCheck; both skip the call when no
				// CheckNetwork component sits on this object, though the touch event is still
				// published.
				checkNetwork.Check();
			}
		}

		public void ReCheckNet()
		{
			this.Publish(
				new SetTouchEnableEvent
				{
					Enable = true
				}
			);
			if (checkNetwork != null)
			{
				checkNetwork.ReCheck();
			}
		}

		public void KeyBoardNotice(bool isActive)
		{
			if (KeyBoard != null)
			{
				KeyBoard.gameObject.SetActive(isActive);
			}
		}
	}
}
