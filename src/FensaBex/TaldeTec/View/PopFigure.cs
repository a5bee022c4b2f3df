/*
 * Drives one figure slot in a row. Init binds the slot's child Image and its click handler, and
 * InitData fills in the name, icon, frame art and horizontal position from the figure list and its
 * explore. Icons load asynchronously, from the server for obtained figures and from local
 * resources otherwise, so the sprites appear after InitData returns. A click opens FigureDetailGui
 * for the figure and its explore. Init must run before InitData, since InitData uses the stored
 * object and image.
 */
using FensaBex.Common;
using TaldeTec;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class PopFigure : uFrameComponent
    {
        private GameObject figureObj;
        private Image eventImg;

        private ExploreDto exploreDto;
        private FigureDto figureDto;

        public override void KernelLoaded()
        {
            base.KernelLoaded();
        }

        public void Init(GameObject obj)
        {
            figureObj = obj;
            eventImg = obj.transform.Find("Image").GetComponent<Image>();

            EventTriggerListener.Get(obj).OnClick += OnClickFigur;
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="index"></param>
        /// <param name="exploreDto"></param>
        /// <param name="figurDto"></param>
        public void InitData(int index, ExploreDto exploreDto, List<FigureDto> figurDto)
        {
            // index must be a valid position in figurDto. The slot is placed right-aligned: the
            // last index sits at x=-80 and each earlier index 160 further left, so with three
            // figures index 0 lands at x=-400.
            this.exploreDto = exploreDto;
            this.figureDto = figurDto[index];
            string showName = figureDto.Name;
            // Names longer than five characters are cut to five plus "..", so a seven-character
            // name becomes its first five characters and two dots.
            if (showName.Length > 5)
            {
                showName = showName.Substring(0, 5) + "..";
            }
            figureObj.transform.Find("Name").GetComponent<Text>().text = showName;

            //已获得则从网络加载图片，否则显示本地图标
            string imageUrl = figureDto.FigurePicture;
            if (figureDto.IsObtain)
            {
                ShowIcon(eventImg, imageUrl);
            }
            else
            {

                SetFigureIcon(figureDto, eventImg, exploreDto.is_complete);
            }

            // A completed explore gets the coloured frame sprites and a brown name; otherwise the
            // slot gets the GG frame sprites and a grey name.
            if (exploreDto.is_complete)
            {
                SetABIcon(figureObj.transform.Find("Bg").GetComponent<Image>(), "Figur");
                SetABIcon(figureObj.transform.Find("ImageBG").GetComponent<Image>(), "FigurName");
                figureObj.transform.Find("Name").GetComponent<Text>().color = new Color(160f / 255, 79 / 255f, 26 / 255f);
            }
            else
            {
                figureObj.transform.Find("Name").GetComponent<Text>().color = new Color(119 / 255f, 119 / 255f, 119 / 255f);
                SetABIcon(figureObj.transform.Find("Bg").GetComponent<Image>(), "FigurGG");
                SetABIcon(figureObj.transform.Find("ImageBG").GetComponent<Image>(), "FigurNameGG");
            }

            //排序一下
            figureObj.transform.localPosition = new Vector3((figurDto.Count - index - 1) * (-160) - 80, 0, 0);
        }

        void OnClickFigur(GameObject obj)
        {
            // Only a logged-in user with a completed explore opens the detail with two arguments;
            // anyone else gets an extra false argument.
            if (UserService.Instance.IsLogin() && exploreDto.is_complete)
            {
                GuiManager.Instance.Open<FigureDetailGui>(figureDto.Id, exploreDto.id);
                return;
            }
            //否则用户没有登录，或者探索没有完成
            GuiManager.Instance.Open<FigureDetailGui>(figureDto.Id, exploreDto.id, false);


        }

        /// <summary>
        /// 根据熟悉类型设置图标,探索完成的话需要显示彩图
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="eventImg"></param>
        /// <param name="complete"></param>
        private void SetFigureIcon(FigureDto dto, Image eventImg, bool complete)
        {
            // The icon name is the FigureType enum name, prefixed with Get when the explore is
            // complete, e.g. a value named X becomes GetX.
            FigureType figType = dto.FigureType;
            string iconName = figType.ToString();
            if (complete)
            {
                iconName = "Get" + iconName;
            }
            SetABIcon(eventImg, iconName);
        }

        private async void ShowIcon(Image image, string imageName)
        {
            //从网络更换图片
            var sprite = await global::TaldeTec.AssetCacheService.Instance.LoadTexture2DFromServer(imageName);
            image.ChangeImageSprite(sprite);
        }

        public async void SetABIcon(Image image, string icon)
        {
            var sprite = await ResourceService.Instance.LoadTexture2DAsync(icon);
            image.ChangeImageSprite(sprite);
        }
    }

}
