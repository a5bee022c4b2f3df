/*
 * Shows the figures and milestone rewards of the user's chosen journey. Init resolves
 * FigureService and LineService, caches widgets, builds the header and wires two buttons that each
 * open a package GUI and close this one. When ChooseUserLineId is not zero, OnInitDataStart
 * fetches the chosen line and its collection detail. It then refreshes the table of figures, three
 * per row, the reward markers and the progress bar. Otherwise it shows the empty view. The figure
 * list is shared by the row callback, the reward positions and SetFigureChecked.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using FensaBex.UFrameComponent;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class JourneyFigureGui : BaseGui
    {
        private FigureService FigureService;
        private LineService LineService;
        
        private GameObject _tableViewGo;
        private TableView _tableView;        
        
        private GameObject NullFigureView;
        
        /// <summary>
        /// This field is set by OnInitDataStart and read later by the row callback, RefreshAward
        /// and SetFigureChecked.
        /// </summary>
        private System.Collections.Generic.List<FigureResultDto> figureResultDtos;
        private System.Collections.Generic.List<PackageAward> packageAwards;
        
        private ItemList awardList;

        private Slider processSlider;
        private Text processText;

        private Text journeyText;
        
        private RectTransform content;
        
        public override void Init()
        {
            base.Init();
            FigureService = uFrameKernel.Container.Resolve<FigureService>();
            LineService = uFrameKernel.Container.Resolve<LineService>();

            var go = GetComponent<GameObjectRef>();
            
            InitHeader(go);

            _tableViewGo = go["TableView"];
            NullFigureView = go["NullFigureView"];
            
            awardList = go["Rewards"].GetComponent<ItemList>();
            processSlider = go["Process"].GetComponent<Slider>();
            processText = go["ProcessText"].GetComponent<Text>();

            journeyText = go["JourneyName"].GetComponent<Text>();
            content = go["Content"].GetComponent<RectTransform>();
            
            EventTriggerListener.Get(go["BookBtn"]).OnClick += (o) =>
            {
                GuiManager.Instance.Open<ReceivePackageGui>();
                GuiManager.Instance.Close(this);
            };
            
            EventTriggerListener.Get(go["SelfTravelBtn"]).OnClick += (o) =>
            {
                GuiManager.Instance.Open<SelfGuidePackageGui>();
                GuiManager.Instance.Close(this);
            };
        }

        
        /// <summary>
        /// This is async void, so base.OnInitDataStart runs only after the fetches have returned.
        /// </summary>
        public override async void OnInitDataStart()
        {
            if (SettingService.Instance.ChooseUserLineId!=0)
            {
                var myLine = await LineService.GetChooseLine();
                var figureSetmealDetailResultDto = await this.FigureService.GetSetMeal(CollectionType.JourneyCollection, myLine.user_travel_package_id);
                journeyText.text = "当前行程："+(figureSetmealDetailResultDto==null?"暂无":figureSetmealDetailResultDto.name);
                // The empty view shows only when the detail is null.
                NullFigureView.transform.localScale = figureSetmealDetailResultDto == null ? Vector3.one : Vector3.zero;

            
                if (figureSetmealDetailResultDto != null)
                {
                    //重置列表信息，以防加载失败还保持原来的信息
                    content.anchoredPosition = Vector2.zero;
                    figureResultDtos = figureSetmealDetailResultDto.figures;
                    packageAwards = figureSetmealDetailResultDto.package_awards;
                    RefreshContent();
                    RefreshAward();
                    RefreshProcess(figureSetmealDetailResultDto.figures_user_count, figureSetmealDetailResultDto.figures_count);
                }
                else
                {
                    Debugger.LogError("获取行程卡失败");
                }
            }
            else
            {
                //未选择行程卡
                journeyText.text = "当前行程：暂无";
                NullFigureView.transform.localScale = Vector3.one;
            }

            base.OnInitDataStart();
        }
        
        /// <summary>
        /// 刷新列表
        /// </summary>
        public void RefreshContent()
        {
            // Rows are rounded up, so 7 figures give Ceil(7 / 3f) = 3 rows.
            var count = Mathf.CeilToInt(figureResultDtos.Count / 3f);
            // The callback is installed only once. Later refreshes call ReLoad, and because the
            // callback reads figureResultDtos when it runs, it sees the newest list.
            if (_tableView == null)
            {
                _tableView = _tableViewGo.GetComponent<TableView>();
                _tableView.SetItemCallBack = (o, i) =>
                {
                    var goItem = o.GetComponent<FigureItemGroup>();
                    for (var j = 0; j < goItem.Items.Count; j++)
                    {
                        // Row 2, slot 1 maps to index 7. With 7 figures (indices 0 to 6) that slot
                        // is hidden by a zero scale.
                        if (i*3+j<figureResultDtos.Count)
                        {
                            goItem.Items[j].SetFigureItem(this,figureResultDtos[i*3+j]);
                            goItem.Items[j].transform.localScale = Vector3.one;
                        }
                        else
                        {
                            goItem.Items[j].transform.localScale = Vector3.zero;
                        }
                    }
                };
                _tableView.InitList(count);
            }
            else
            {
                _tableView.ReLoad(count);
            }
        }

        /// <summary>
        /// 刷新奖励
        /// </summary>
        
        public void RefreshAward()
        {
            // A null packageAwards leaves the list untouched. Each marker gets the total figure
            // count as its bar denominator.
            if (packageAwards != null)
            {
                awardList.Reset();
                
                for (var i = 0; i < packageAwards.Count; i++)
                {
                    awardList.Refresh(i, packageAwards[i],
                        (model, o) => o.GetComponent<FigureRewardItem>().SetData(model,figureResultDtos.Count));
                }
            }
        }

        private void RefreshProcess(float userCount,float figuresCount)
        {
            processText.text = userCount + "/" + figuresCount;
            // Float parameters avoid integer division, so 3 of 12 gives a slider value of 0.25
            // with the text "3/12".
            processSlider.value = userCount / figuresCount;
        }

        /// <summary>
        /// Called by a figure item with this GUI. After the server call returns, the first local
        /// entry with the matching id is marked checked. An unknown id changes nothing.
        /// </summary>
        public async void SetFigureChecked(int figureId)
        {
            await this.FigureService.SetFigureCheck(figureId);
            for (var i = 0; i < figureResultDtos.Count; i++)
            {
                if (figureResultDtos[i].id == figureId)
                {
                    figureResultDtos[i].is_check = true;
                    break;
                }
            }
        }

        /// <summary>
        /// This is async void, so the header is created and titled after Init has already returned.
        /// </summary>
        private async void InitHeader(GameObjectRef refs)
        {
            var ui = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            ui.Init(this, "行程好礼", GuiHeader.BackType.Blod);
        }
    }
}
