/*
 * Fills a list of the user's lines with one LineItem per entry; RouteStationsGui passes it the
 * lines and decides when it is shown.
 */
using System.Collections.Generic;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class RouteStationListView : MonoBehaviour
    {
        public RouteStationsGui Father;
        [SerializeField] ItemList itemList;


        LineService lineService { get; set; }

        public List<MyLineDto> MyLines;
        public RectTransform Content;
        bool hasChooseLine;

        public void Init()
        {
            lineService = uFrame.Kernel.uFrameKernel.Container.Resolve<LineService>();
        }

        /// <summary>
        /// A null list keeps the previous items. Otherwise the items are reset and redrawn, and
        /// hasChooseLine ends true only if some entry is marked chosen.
        /// </summary>
        public void SetData(List<MyLineDto> datas)
        {
            if (datas == null)
            {
                return;
            }

            itemList.Reset();
            hasChooseLine = false;
            for (int i = 0; i < datas.Count; i++)
            {
                if (datas[i].isChoose)
                {
                    hasChooseLine = true;
                }

                itemList.Refresh<MyLineDto>(i, datas[i], (d, obj) => { obj.GetComponent<LineItem>().SetData(d); });
            }
        }

        public void ResetCanclePanel()
        {
        }
    }
}
