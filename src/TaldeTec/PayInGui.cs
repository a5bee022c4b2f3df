/*
 * Shows the plan choice offered at login and switches its layout on the user's stored PayCode.
 * OnInitDataStart reads that code, and InitData shows either the gold panel or the member toggle.
 * The toggle buttons flip the member Toggle, and the gold button opens PayGui for a Gold login
 * payment. The main buttons go straight to MainGui, and back logs the user out.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;
using uFrame;
using uFrame.Kernel;
using Newtonsoft.Json;

namespace TaldeTec
{
	public class PayInGui : BaseGui
	{
		private Toggle member;
		private GameObject gold;
		private PayService payService;
		private Text priceTxt;
		private Text userName;
		private PayCode payCode;
		private GameObject goldBtn;
		private GameObject goldMainBtn;
		private GameObject liteBtn;
		private GameObject liteMainBtn;

		public override void Init()
		{
			base.Init();
			payService = uFrameKernel.Container.Resolve<PayService>();
			var reference = this.GetComponent<GameObjectRef>();
			member = reference["Member"].GetComponent<Toggle>();
			gold = reference["Gold"].gameObject;

			var goldTog = reference["GoldTog"].gameObject;
			var liteTog = reference["LiteTog"].gameObject;
			goldBtn = reference["GoldBtn"].gameObject;
			liteBtn = reference["LiteBtn"].gameObject;
			liteMainBtn = reference["LiteMainBtn"].gameObject;
			goldMainBtn = reference["GoldMainBtn"].gameObject;
			userName = reference["UserName"].GetComponent<Text>();

			var backBtn = reference["BackBtn"].gameObject;

			var help = reference["Help"].gameObject;
			EventTriggerListener.Get(backBtn).OnClick += OnBack_OnClick;
			EventTriggerListener.Get(help).OnClick += OnHelp_OnClick;
			EventTriggerListener.Get(goldTog).OnClick += OnGoldTog_OnClick;
			EventTriggerListener.Get(liteTog).OnClick += OnLiteTog_OnClick;
			EventTriggerListener.Get(goldBtn).OnClick += OnGold_OnClick;
			EventTriggerListener.Get(goldMainBtn).OnClick += OnMain_OnClick;
			EventTriggerListener.Get(liteBtn).OnClick += OnLite_OnClick;
			EventTriggerListener.Get(liteMainBtn).OnClick += OnMain_OnClick;
			// The member Toggle starts on, the same state OnGoldTog_OnClick sets.
			member.isOn = true;
		}

		private void OnHelp_OnClick(GameObject obj)
		{
			GuiManager.Instance.CreateUIGameObject<PayDescGui>(this.transform, false, true);
		}

		private void OnGoldTog_OnClick(GameObject obj)
		{
			member.isOn = true;
		}

		private void OnLiteTog_OnClick(GameObject obj)
		{
			member.isOn = false;
		}

		private void OnGold_OnClick(GameObject obj)
		{
			// PayGui is opened before this screen closes, receiving Login and Gold as its args[0]
			// and args[1].
			GuiManager.Instance.Open<PayGui>(PayType.Login, PayCode.Gold);
			GuiManager.Instance.Close(this);
		}

		private void OnLite_OnClick(GameObject obj)
		{
		}

		private void OnMain_OnClick(GameObject obj)
		{
			GuiManager.Instance.Open<MainGui>();
			GuiManager.Instance.Close(this);
		}

		private void OnBack_OnClick(GameObject obj)
		{
			UserService.Instance.Logout();
		}

		public override void OnInitDataStart()
		{
			// The code is read before base.OnInitDataStart so that InitData sees the current
			// value.
			payCode = UserService.Instance.PayCode;
			base.OnInitDataStart();
			InitData();
		}

		private void InitData()
		{
			if (payCode == PayCode.Lite)
			{
				gold.SetActive(false);
				member.gameObject.SetActive(true);
				// The Lite button is moved 100000 units along each axis, out of view, and the main
				// button takes its place at the parent's origin.
				liteBtn.transform.localPosition = Vector3.one * 100000;
				liteMainBtn.transform.localPosition = Vector3.zero;
			}
			else if(payCode == PayCode.Gold)
			{
				gold.SetActive(true);
				member.gameObject.SetActive(false);
			}

			if (UserService.Instance != null)
			{
				userName.text = UserService.Instance.GetMaskUsername();
			}
		}

		public override void SetArgs()
		{
			base.SetArgs();
		}

		public override void Close()
		{
			base.Close();
		}
	}
}
