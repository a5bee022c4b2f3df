using FensaBex.Common;
using FensaBex.UFrameComponent;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TaldeTec
{
    public class JourneyFigureItem : MonoBehaviour
    {
        [SerializeField]
        private Text nameText;

        [SerializeField]
        private RawImage icon;

        [SerializeField]
        private GameObject redPoint;

        [SerializeField]
        private Material uiGray;

        private FigureResultDto figureResultDto;
        private JourneyFigureGui JourneyFigureGui;
        public void Awake()
        {
            // Locked figures open the detail page without the model or story. Opening an obtained
            // figure that has not been viewed also marks it checked and hides its red dot at once.
            EventTriggerListener.Get(icon.gameObject).OnClick += (o) =>
            {
                AudioManager.Instance.PlayAudio("view_figures");
                //弹出图鉴详情
                
                //未解锁的图鉴，不读取故事
                if (!figureResultDto.is_obtain)
                {
                    GuiManager.Instance.Open<FigureDetailGui>(figureResultDto.id, figureResultDto.explore_id, false);
                }
                else
                {
                    GuiManager.Instance.Open<FigureDetailGui>(figureResultDto.id, figureResultDto.explore_id);
                }
                
                //点击完就关闭小红点
                if (figureResultDto.is_obtain && !figureResultDto.is_check)
                {
                    //请求服务器
                    JourneyFigureGui.SetFigureChecked(figureResultDto.id);
                    //隐藏小红点
                    redPoint.transform.localScale = Vector3.zero;
                }
            };
        }

        /// <summary>
        /// Called again whenever a table row is reused. The texture loads after the name and
        /// material are set. With no back_picture, the previous texture stays.
        /// </summary>
        public async void SetFigureItem(JourneyFigureGui gui,FigureResultDto figure)
        {
            JourneyFigureGui = gui;
            figureResultDto = figure;
            nameText.text = figureResultDto.name;
            // Locked figures are drawn with the gray material.
            icon.material = figureResultDto.is_obtain? null: uiGray;
            redPoint.transform.localScale = figureResultDto.is_obtain && !figureResultDto.is_check ? Vector3.one : Vector3.zero;
            if (!string.IsNullOrEmpty(figureResultDto.back_picture))
            {
                var tx2D = await AssetCacheService.Instance.LoadTexture2DFromServer(figureResultDto.back_picture);
                icon.texture = tx2D;
                icon.SetNativeSize();
            }
        }
    }
}
