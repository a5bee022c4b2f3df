/*
 * A city picker that loads the located city and the full city list, then shows the located city as
 * a shortcut button and the whole list as a three-column grid. The shortcut and every grid cell
 * send their clicks to the same handler, which finds the city by the clicked GameObject's name, so
 * each cell is named after its city code. Picking a city stores it in the location and settings
 * services and fetches that city's scenic areas. It then calls the callback, posts a notification
 * and closes the screen.
 */
using UnityEngine;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using System.Collections.Generic;
using FensaBex.UFrameComponent;
using System;
using UnityEngine.UI;

namespace TaldeTec
{
    public class ChangeCityGui : BaseGui
    {
        /// <summary>
        /// Called with the picked city after both services are updated and before the screen
        /// closes.
        /// </summary>
        public System.Action<CityCodeDto> CityCodeCallBack;

        private List<CityCodeDto> cityCodeInfos;

        /// <summary>
        /// Result of reverse geocoding; null hides the shortcut button.
        /// </summary>
        private CityCodeDto curCityCodeInfo;

        private ItemList itemList;

        //选择的城市
        private GameObject location;

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            location = refs["Location"];
            itemList = refs["AllCityView"].GetComponent<ItemList>();
            // The shortcut uses the grid's click handler, so it works only when the located city's
            // code is also in the loaded list; otherwise the lookup finds nothing and the click is
            // ignored.
            EventTriggerListener.Get(location).OnClickCallback = CityItem_OnClickAsync;
            OpenUiGameobject(refs);
        }

        private void Location_OnClick(GameObject obj)
        {
            if (curCityCodeInfo == null)
            {
                return;
            }
        }

        private async void OpenUiGameobject(GameObjectRef refs)
        {
            GuiHeader header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "选择城市", GuiHeader.BackType.Normal);
            // The header does not close by itself; the handler below keeps the screen open until a
            // city has been chosen.
            header.DoClose = false;
            header.BackHandle = () =>
            {
                if (LBSService.Instance.CityCode == null)
                {
                    TipManager.Instance.Toast("请选择城市！");
                    return;
                }

                Close();
            };
        }

        public override async void OnInitDataStart()
        {
            // Both lookups finish before the base start and the two redraws, so UpdateList does
            // not run on an unloaded list.
            curCityCodeInfo = await LBSService.Instance.GetCityRegeo();
            cityCodeInfos = await LBSService.Instance.GetCityList();
            base.OnInitDataStart();
            UpdateLocation();
            UpdateList();
        }

        //当前城市
        void UpdateLocation()
        {
            if (curCityCodeInfo == null)
            {
                location.transform.localScale = Vector3.zero;
                return;
            }
            else
            {
                location.transform.localScale = Vector3.one;
            }

            // The name holds the code so the click handler can find the matching list entry.
            location.name = curCityCodeInfo.code + "";
            location.transform.GetChild(0).GetComponent<Text>().text = curCityCodeInfo.name;
        }

        //所有城市
        void UpdateList()
        {
            itemList.Reset();
            for (int i = 0; i < cityCodeInfos.Count; i++)
            {
                itemList.Refresh(i, i, UpdateCityList);
            }
        }

        void UpdateCityList(int i, GameObject obj)
        {
            int index = i;
            obj.name = cityCodeInfos[index].code;
            obj.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = cityCodeInfos[index].name;
            obj.transform.GetComponent<RectTransform>().anchorMin = new Vector2(0, 1f);
            obj.transform.GetComponent<RectTransform>().anchorMax = new Vector2(0, 1f);

            //考虑到文字长短，只能平铺排列，不能自动换行;一行显示3个
            obj.transform.localPosition = new Vector3(index % 3 * 230, -index / 3 * 90, 0);

            EventTriggerListener.Get(obj).OnClickCallback = CityItem_OnClickAsync;
        }

        async void CityItem_OnClickAsync(GameObject obj)
        {
            // FindLast means that when two entries share a code, the later one is used.
            CityCodeDto info = cityCodeInfos.FindLast((p) => { return p.code == obj.name; });
            if (info == null) { return; }

            LBSService.Instance.CityCode = info;
            SettingService.Instance.CityCode = info;

            //根据区号获取景区列表接口更新景区列表
            var scenicsInfos = await LBSService.Instance.GetScenicsByCity(info.code);
            LBSService.Instance.ScenicsList = scenicsInfos;
            // With no scenic areas, the previous CityScenicsCode stays in place; otherwise the
            // first area becomes the current one.
            if (scenicsInfos.Count <= 0)
            {
                Debug.LogError(info.name + "没有配置景区");
            }
            else
            {
                LBSService.Instance.CityScenicsCode = scenicsInfos[0];
            }

            CityCodeCallBack?.Invoke(info);
            CoreMgr.Instance.PostNotification("shangeSelfGuidePackageCity");
            Close();
        }
    }
}
