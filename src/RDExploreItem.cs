/*
 * Fills one explore row: number badge, name, intro, explored status and a strip of figure icons; a
 * click opens the point's info view. InitUI must run once before InitData, because it looks up the
 * child objects and hooks the button. Icons load asynchronously. Figures already obtained use
 * their server picture; the others use a bundled icon chosen by figure type and by whether the
 * point is complete.
 */
using System;
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

public class RDExploreItem : MonoBehaviour
{
    private Text completeTxt;
    private Text eventTxt;
    private ItemList itemList;
    private GameObject exploreBtn;
    private Image exploreIcon;
    private Text exploreNum;
    private Text nameTxt;
    private Text intro;
    private bool isComplete;
    private int exploreId;

    public void InitUI()
    {
        itemList = transform.Find("Figurs").GetComponent<ItemList>();
        completeTxt = transform.Find("Txt").GetComponent<Text>();
        eventTxt = transform.Find("Event").GetComponent<Text>();
        intro = transform.Find("Intro").GetComponent<Text>();
        exploreIcon = transform.Find("ExploreIcon").GetComponent<Image>();
        exploreNum = transform.Find("ExploreIcon/Num").GetComponent<Text>();
        exploreBtn = transform.Find("ExploreBtn").gameObject;
        nameTxt = transform.Find("ExploreBtn/Name").GetComponent<Text>();
        EventTriggerListener.Get(exploreBtn).OnClick += OnPos;
    }

    /// <summary>
    /// isComplete is stored before the figure loop because CreateFigurIcon reads it for every
    /// figure.
    /// </summary>
    public void InitData(int index, RDexploreItem RDexploreItem)
    {
        exploreId = RDexploreItem.exploreDto.id;
        isComplete = RDexploreItem.exploreStateDto.is_complete;
        // The badge is numbered from 1, so row index 0 shows 1.
        exploreNum.text = (index + 1).ToString();
        exploreNum.color = isComplete ? new Color(0.6196079f, 0.3019608f, 0.145098f, 1) : new Color(0.7529413f, 0.7490196f, 0.6627451f, 1);
        SetABIcon(exploreIcon, isComplete ? "ExploreNumHG" : "ExploreNum");
        intro.text = RDexploreItem.exploreDto.intro;
        nameTxt.text = RDexploreItem.exploreDto.name;
        completeTxt.text = RDexploreItem.exploreStateDto.is_complete
            ? "已探索"
            : "未探索";
        eventTxt.text = GetDescription(RDexploreItem);
        
        // Only indices 0 through count-1 are refreshed here.
        for (int i = 0; i < RDexploreItem.figureDto.Count; i++)
        {
            itemList.RefreshData(i, RDexploreItem.figureDto[i], CreateFigurIcon);
        }


    }

    private string GetDescription(RDexploreItem RDexploreItem)
    {
        string dec = "";

        return dec;

    }



    private void CreateFigurIcon(int index, FigureResultDto figureDto, GameObject figureObj)
    {
        // Icons are 160 apart, starting at x = -80, so index 2 sits at 240; the y position is
        // kept.
        figureObj.transform.localPosition = new Vector3(index * 160 - 80, figureObj.transform.localPosition.y, 0);
        Image eventImg = figureObj.transform.Find("Image").GetComponent<Image>();
        Text eventTxt = figureObj.transform.Find("Name").GetComponent<Text>();
        eventTxt.text = figureDto.name;
        string imgstr = figureDto.figure_picture;
        if (figureDto.is_obtain)
        {
            ShowIcon(eventImg, imgstr);
        }

        else
        {
            SetFigureIcon(figureDto, eventImg, isComplete);
        }
    }

    /// <summary>
    /// Opens the point info view with 1 and this row's explore id as arguments, then closes the
    /// route detail view.
    /// </summary>
    private void OnPos(GameObject obj)
    {
        GuiManager.Instance.OpenBack<OnlyPointInfoGui>(new object[] { 1, exploreId });
        GuiManager.Instance.Close(nameof(RouteDetailGui));
    }


    /// <summary>
    /// The icon name is the figure type's enum name, with Get in front when the point is complete.
    /// </summary>
    private void SetFigureIcon(FigureResultDto dto, Image eventImg, bool complete)
    {
        FigureType dtotype = dto.figure_type;

        string imgple = dtotype.ToString();
        if (complete)
        {
            imgple = "Get" + imgple;
        }

        SetABIcon(eventImg, imgple);
    }

    /// <summary>
    /// Loads without waiting: the sprite changes whenever the texture arrives, after this method
    /// has returned to its caller.
    /// </summary>
    private async void ShowIcon(Image image, string imageName)
    {
        Texture2D texture = await AssetCacheService.Instance.LoadTexture2DFromServer(imageName);
        image.ChangeImageSprite(texture);
    }


    public async void SetABIcon(Image image, string icon)
    {
        Texture2D tex = await ResourceService.Instance.LoadTexture2DAsync(icon);
        image.ChangeImageSprite(tex);
    }

}

/// <summary>
/// Bundles one explore point with its state and its figures so that a row gets all three together.
/// </summary>
public class RDexploreItem
{
    public ExploreDto exploreDto;
    public ExploreStateDto exploreStateDto;
    public List<FigureResultDto> figureDto;
}
