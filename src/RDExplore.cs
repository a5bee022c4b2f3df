/*
 * Builds the explore section of a route detail view. InitData fetches the route's explore points
 * and their states, then fetches the figures for each point, one awaited request at a time. It
 * pairs the three lists by index into RDexploreItem rows, which OnItemList renders. The panel
 * grows by 335 for each point, the same as the row spacing.
 */
using System;
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec;
using uFrame;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

public class RDExplore : LayoutBaseItem
{
    private RouteDto routeDto;
    private List<ExploreDto> exploreDtos;
    private List<ExploreStateDto> exploreStateDtos;
    private List<List<FigureResultDto>> figureDtos;
    private FigureService FigureService;
    private ItemList itemList;


    // Start is called before the first frame update
    protected override void Start()
    {
        itemList = transform.Find("Explores").GetComponent<ItemList>();

    }

    // Update is called once per frame
    private void Update()
    {

    }

    public void ResetData()
    {
        itemList.Reset();
    }

    public async void InitData(RouteService routeservice, RouteDto routeDto)
    {
        // A null explore list becomes an empty one, which gives zero rows. The state list is read
        // with the same index, so it must have at least as many entries as there are explore
        // points.
        exploreDtos = await routeservice.GetRouteExploreByRouteId(routeDto.Id) ?? new List<ExploreDto>();
        exploreStateDtos = new List<ExploreStateDto>();
        figureDtos = new List<List<FigureResultDto>>();
        exploreStateDtos = await routeservice.GetRouteExploreStates(routeDto.Id );
        for (int i = 0; i < exploreDtos.Count; i++)
        {
            // The service is resolved on first use and kept for later calls.
            if (FigureService == null)
            {
                FigureService = uFrameKernel.Container.Resolve<FigureService>();
            }
            List<FigureResultDto> figures = await FigureService.GetFigureByExploreId(exploreDtos[i].id);
            figureDtos.Add(figures);
        }
        itemList.Reset(exploreDtos.Count);
        for (int i = 0; i < exploreDtos.Count; i++)
        {
            RDexploreItem exploreItem = new RDexploreItem()
            {
                exploreDto = exploreDtos[i],
                exploreStateDto = exploreStateDtos[i],
                figureDto = figureDtos[i],
            };
            itemList.RefreshData(i, exploreItem, OnItemList);
        }
        // Height is 100 plus 335 for each point: 3 points give 1105.
        transform.GetComponent<RectTransform>().sizeDelta = new Vector2(transform.GetComponent<RectTransform>().sizeDelta.x, 100 + exploreDtos.Count * 335);
    }

    private void OnItemList(int index, RDexploreItem RDexploreItem, GameObject obj)
    {
        // Rows step down 335 units from y = 0. RDExploreItem is added and its UI looked up only
        // the first time an object is bound.
        obj.transform.localPosition = new Vector3(0, index * -335, 0);
        RDExploreItem item = obj.GetComponent<RDExploreItem>();
        if (item == null)
        {
            item = obj.AddComponent<RDExploreItem>();
            item.InitUI();
        }

        item.InitData(index, RDexploreItem);
    }


}
