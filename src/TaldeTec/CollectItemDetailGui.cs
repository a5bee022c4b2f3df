/*
 * Detail popup for one collectable item. Init resolves the services from the uFrame container and
 * finds child objects by name. SetArgs picks the item and which parts are shown. OnInitDataStart
 * fetches that item, fills the view, and only then hands on to the base class. SetArgs has to run
 * before OnInitDataStart, because the fetch uses the itemId that SetArgs stores.
 */
using System;
using FensaBex.Common;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
	public class CollectItemDetailGui : BaseGui
	{
		[SerializeField] private Image _itemIcon;
		
		public CollectItemDetailView View;
		private GameObject ligthGo;//聚光灯物体
		private GameObject itemDetailGo;//图片+名称+简介；
		private GameObject gotItemBtnGo;//前往奖品按钮
		private GameObject materialDetailGo;//材料图+简介
		private int itemId;
		private int materialId;
		private int materialExploreId;
		private ExchangeMaterialType materialType;
		private CollectItemDetailController controller;
		private CollectExchangeService collectExchangeService;
		private AssetCacheService assetCacheService;
			
		public override void Init ()
		{
			base.Init ();
			View.ViewModelObject=uFrameKernel.Container.Resolve<CollectItemDetailController>().Create("CollectItem");
			collectExchangeService = uFrameKernel.Container.Resolve<CollectExchangeService>();
			assetCacheService = uFrameKernel.Container.Resolve<AssetCacheService>();
			GameObjectRef gameObjectInfo = GetComponent<GameObjectRef>();
			ligthGo = gameObjectInfo["Light"];
			itemDetailGo = gameObjectInfo["ItemDetail"];
			gotItemBtnGo = gameObjectInfo["GotoItemBtn"];
			materialDetailGo = gameObjectInfo["MaterialDetail"];
			//前往兑换商城
			EventTriggerListener.Get(gotItemBtnGo).
				OnClick += Item_OnClick;
			EventTriggerListener.Get(gameObjectInfo["CloseBtn"]).OnClick += (o =>
			{
				AudioManager.Instance.PlayAudio("exit");
				GuiManager.Instance.Close(this);
			});
		}
		
		public override void SetArgs ()
		{
			base.SetArgs ();
			// When args[0] is true, the item layout is used: args[2] is the item id and args[3]
			// decides whether the go-to-prize button shows. Parts are shown or hidden by setting
			// their scale to 1 or 0 rather than by SetActive. When args[0] is false nothing here
			// changes, so itemId keeps its last value.
			if ((bool) args[0])
			{
				itemId = (int) args[2];
				itemDetailGo.transform.localScale = Vector3.one;
				materialDetailGo.transform.localScale = Vector3.zero;
				ligthGo.transform.localScale=Vector3.zero;
				gotItemBtnGo.transform.localScale = ((bool)args[3])?Vector3.one:Vector3.zero;
			}
		}

		public override async void OnInitDataStart()
		{
			// Name and intro are filled only when the service returns an item, and the icon is
			// loaded only when the image path is non-empty.
			ItemResultDto itemData = await collectExchangeService.GetItem(itemId);
			if (itemData!=null)
			{
				View.CollectItemDetail.ItemName = itemData.name;
				View.CollectItemDetail.ItemIntro = itemData.intro;
				if (!string.IsNullOrEmpty(itemData.image))
				{
					UnityUtils.ChangeImageSprite(_itemIcon,await assetCacheService.LoadTexture2DFromServer(itemData.image));
				}
			}
			base.OnInitDataStart();
		}
		
		private void Item_OnClick(GameObject obj)
		{
			AudioManager.Instance.PlayAudio("click");
			GuiManager.Instance.Close(this);
			Publish(new OpenMainFooterPanelEvent(){PanelType = FooterPanelType.Mine});
			GuiManager.Instance.Close(nameof(AllCollectsGui));
			GuiManager.Instance.Close(nameof(CollectExchangeGui));
			GuiManager.Instance.Open<AllAwardGui>();
		}
	}
}
