/*
 * Drives the search screen: a text field that queries places as the user types, a row of
 * place-type shortcut buttons, and two wrapped lists of chips for past searches and
 * recommendations. Init wires the widgets once. OnInitDataStart resolves the SearchController on
 * the first opening, waits for its data, then rebuilds both chip lists on every opening. The
 * result panel is moved between showPos and hidePos, and a click outside it clears the query. Most
 * taps close the screen and publish events that point the main view at a place type or a point of
 * interest.
 */
using System.Collections.Generic;
using DG.Tweening;
using FensaBex.TaldeTec.View;
using UnityEngine;
using uFrame.Kernel;
using FensaBex.Common;
using UnityEngine.UI;

namespace TaldeTec
{
    public class SearchGui : BaseGui
    {
        public SearchView View;
        private InputField searchField;
        /// <summary>
        /// Position of the first chip in a list; later chips are offset right by the widths before
        /// them and down by row.
        /// </summary>
        private readonly Vector2 orignPos = new Vector2(0, -24.5f);
        /// <summary>
        /// Horizontal and vertical gap added to each chip's size when laying out chips.
        /// </summary>
        readonly Vector2 spacing = new Vector2(30, 40);

        private readonly Vector2 showPos = new Vector2(-54, -240.0001f);
        private readonly Vector2 hidePos = new Vector2(1000, -240.0001f);

        /// <summary>
        /// Reused buffer that Update fills with the result panel's corners, first in world space
        /// and then in screen space.
        /// </summary>
        private Vector3[] searchViewCorners = new Vector3[] {new Vector3(), new Vector3(), new Vector3(), new Vector3()};

        private string searchInput = "查找景点、美食、住宿";

        /// <summary>
        /// Row width at which chip layout wraps to a new row.
        /// </summary>
        private const float HistoryViewWidth = 740f;

        private RectTransform searchView;
        public ItemList historyList;
        public ItemList recommends;

        private Camera uiCamera;
        private Dictionary<PlaceType, GameObject> placeTypeBtnMap = new Dictionary<PlaceType, GameObject>();
        private SearchController controller;

        public override void Init()
        {
            base.Init();
            
            GameObjectRef refs = GetComponent<GameObjectRef>();
            searchView = refs["SearchResultView"].GetComponent<RectTransform>();
            searchField = refs["SearchField"].GetComponent<InputField>();
            searchField.onEndEdit.AddListener(SearchEnd);
            searchField.onValueChanged.AddListener(Search);
            refs["Placeholder"].GetComponent<Text>().text = searchInput;

            EventTriggerListener.Get(refs["CancleBtn"]).OnClick += Cancle_Onclick;
            EventTriggerListener.Get(refs["DeleteBtn"]).OnClick += Delete_Onclick;
            // Tapping NullView moves it aside and empties the field; if the field had text, that
            // raises onValueChanged and so Search hides the result panel.
            EventTriggerListener.Get(View.NullView.transform).OnClick += obj=> { 
                View.NullView.DOAnchorPosX(1000f,0f); 
                searchField.text = "";
            };

            ItemList itemList = refs["Content"].GetComponent<ItemList>();
            var guideDatas = PlaceService.GuideDatas;
            for (int i = 0; i < guideDatas.Count; i++)
            {
                // The callback adds each guide type to placeTypeBtnMap, so two guide entries with
                // the same Type make Dictionary.Add throw.
                itemList.Refresh(i, guideDatas[i], (data, o) =>
                {
                    placeTypeBtnMap.Add(data.Type, o);
                    var text = o.transform.Find("Text").GetComponent<Text>();
                    var icon = o.transform.Find("ItemBg").GetComponent<Image>();
                    text.text = data.Name;
                    SetIcon(icon, data.ChooseIcon);
                    // A shortcut closes the screen and publishes four events carrying this guide's
                    // type, returning the footer to its main panel.
                    EventTriggerListener.Get(o).OnClick +=
                        (o1) =>
                        {
                            AudioManager.Instance.PlayAudio("click");
                            GuiManager.Instance.Close(this);
                            Publish(new OpenMainFooterPanelEvent(){PanelType = FooterPanelType.Main});
                            Publish(new SwitchTopEvent() {topPlane = (int)data.Type});
                            Publish(new ScaleMapToAMinEvent() {});
                            Publish(new RefreshMainHeaderPlaceTypeEvent() { PlaceType = data.Type });
                        };
                });
            }

            uiCamera = CameraHelper.Instance.UiCamera;

            View.RefreshSearchView = (hasSearch) =>
            {
                searchView.anchoredPosition = hasSearch ? showPos : hidePos;
            };
        }

        public override async void OnInitDataStart()
        {
            // The controller and its search data are set up only on the first opening; later
            // openings reuse them but still rebuild the history and recommendation chips.
            if (controller == null)
            {
                controller = uFrameKernel.Container.Resolve<SearchController>();
                
                View.ViewModelObject = controller.Create("Search");
                await controller.InitSearchData();
            }
            base.OnInitDataStart();
            GetSearchHistory();
            CreateRecommend();
        }

        /// <summary>
        /// Emptying the field raises onValueChanged and so Search, but the panel and NullView are
        /// also reset directly, which covers a field that was already empty.
        /// </summary>
        public override void Close()
        {
            base.Close();
            searchField.text = "";
            
            searchView.anchoredPosition = hidePos;
            View.NullView.DOAnchorPosX(1000f,0f);
        }
        private void Cancle_Onclick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("exit");
            GuiManager.Instance.Close(this);
        }

        /// <summary>
        /// The stored history is cleared by whoever handles DeleteHistoryEvent; the chips are
        /// cleared here at once.
        /// </summary>
        private void Delete_Onclick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            Publish(new DeleteHistoryEvent());
            historyList.Reset();
        }

        /// <summary>
        /// GetWorldCorners fills the corners as bottom-left, top-left, top-right, bottom-right, so
        /// corners 0, 1 and 3 give the left, bottom, top and right edges. A press outside that box
        /// empties the field, hides the panel and clears the results, while a press inside leaves
        /// them.
        /// </summary>
        private void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                searchView.GetWorldCorners(searchViewCorners);
                var mousePos = Input.mousePosition;
            
                for (int i = 0; i < searchViewCorners.Length; i++)
                {
                    searchViewCorners[i] = uiCamera.WorldToScreenPoint(searchViewCorners[i]);
                }
            
                if (mousePos.x < searchViewCorners[0].x ||
                    mousePos.x > searchViewCorners[3].x ||
                    mousePos.y < searchViewCorners[0].y ||
                    mousePos.y > searchViewCorners[1].y)
                {
                    searchField.text = "";
                    searchView.anchoredPosition = hidePos;
                    View.Search.Searchs.Clear();
                }
            }
        }
        /// <summary>
        /// An empty query hides NullView and the result panel without calling the controller; any
        /// other text goes to SearchPlace.
        /// </summary>
        private void Search(string content)
        {
            if(string.IsNullOrEmpty(content))
            {
                View.NullView.IntheScreen(false);
                searchView.anchoredPosition = hidePos;
                return;
            }

            controller.SearchPlace(content);
        }

        private void SearchEnd(string content)
        {
            View.NullView.DOAnchorPosX(1000f,0f);
        }

        /// <summary>
        /// Entries are shown in reverse order, so the last entry of SearchData becomes chip 0; with
        /// 3 entries, chips 0, 1 and 2 show entries 2, 1 and 0. A null SearchData leaves the list
        /// empty.
        /// </summary>
        private void GetSearchHistory()
        {
            var itemList = historyList;
            var historyInfo = controller.SearchData;
            
            itemList.Reset();
            
            if (historyInfo == null)
            {
                return;
            }
            // curWidth and curColumn are shared by the callbacks and carry the layout from one
            // chip to the next, so chips are placed in the order Refresh calls back. curColumn
            // counts rows.
            float curWidth = 0;
            int itemCount = historyInfo.Count;
            int curColumn = 0;
            for (int i = 0; i < itemCount; i++)
            {
                var showIndex = itemCount - i - 1;
                itemList.Refresh(i, historyInfo[showIndex],
                    (d, o) =>
                    {
                        var historyItem = o.GetComponent<HistoryItem>();
                        historyItem.Content.text = d.Name;
                        historyItem.OnClick = async () =>
                        {
                            // IsLiteLock returning true stops the tap before the screen closes.
                            if (UserService.Instance.IsLiteLock(true))
                            {
                                return;
                            }
                            GuiManager.Instance.Close(this);
                            Publish(new OpenMainFooterPanelEvent()
                                {PanelType = FooterPanelType.Main});
                            // A place found in the explore data opens as a Find item with the
                            // explore id; otherwise it opens as a Place with its own id. Other
                            // types first switch the main view to that type and then open as a
                            // PublicPlace.
                            if (d.PlaceType == PlaceType.Place)
                            {
                                var placeExploreDto =
                                    await controller.PlaceService.GetPlaceExploreByPlaceId(
                                        d.PlaceId);
                                if (placeExploreDto != null)
                                {
                                    Publish(new ClickPoiEvent()
                                    {
                                        ItemType = ClickPoiType.Find, ItemId = placeExploreDto.id
                                    });
                                }
                                else
                                {
                                    Publish(new ClickPoiEvent()
                                    {
                                        ItemType = ClickPoiType.Place, ItemId = d.PlaceId
                                    });
                                }
                            }
                            else
                            {
                                Publish(new SwitchTopEvent() {topPlane = (int) d.PlaceType});
                                Publish(new ScaleMapToAMinEvent());
                                Publish(new RefreshMainHeaderPlaceTypeEvent()
                                {
                                    PlaceType = d.PlaceType
                                });
                                Publish(new ClickPoiEvent()
                                {
                                    ItemType = ClickPoiType.PublicPlace, ItemId = d.PlaceId
                                });
                            }
                        };
                        
                        // ResetSize runs first so Size holds the width for the new text. Each chip
                        // takes its width plus 30 and starts a new row if that would pass 740. For
                        // example, chips 200 wide take 230 each: three fill 690, and the fourth
                        // (690 + 230 = 920) wraps to row 1 at x 0. The row offset uses this chip's
                        // own height.
                        historyItem.ResetSize();
                        float width = historyItem.Size.x + spacing.x;
                        float height = historyItem.Size.y + spacing.y;

                        if (width + curWidth > HistoryViewWidth)
                        {
                            curWidth = 0;
                            curColumn++;
                        }
                        historyItem.RectTransform.anchoredPosition = orignPos + new Vector2(curWidth, -height * curColumn);
                        curWidth += width;
                        historyItem.gameObject.SetActive(true);
                    },false);
            }
        }

        /// <summary>
        /// Lays out recommendations with the same wrapping rules as the history, in their given
        /// order. Each chip closes the screen and opens its ExploreId as a Find item.
        /// </summary>
        private void CreateRecommend()
        {
            var itemList = recommends;
            var historyInfo = controller.Recommends;
            itemList.Reset();
            
            if (historyInfo == null)
            {
                return;
            }
            float curWidth = 0;
            int itemCount = historyInfo.Count;
            int curColumn = 0;
            for (int i = 0; i < itemCount; i++)
            {
                itemList.Refresh<SearchController.Recommend>(i, historyInfo[i],
                    (d, o) =>
                    {
                        var historyItem = o.GetComponent<HistoryItem>();
                        historyItem.Content.text = d.Name;
                        historyItem.OnClick = () =>
                        {
                            GuiManager.Instance.Close(this);
                            Publish(new OpenMainFooterPanelEvent()
                                {PanelType = FooterPanelType.Main});
                            Publish(new ClickPoiEvent()
                            {
                                ItemType = ClickPoiType.Find,
                                ItemId = d.ExploreId
                            });
                        };
                        
                        historyItem.ResetSize();
                        float width = historyItem.Size.x + spacing.x;
                        float height = historyItem.Size.y + spacing.y;

                        if (width + curWidth > HistoryViewWidth)
                        {
                            curWidth = 0;
                            curColumn++;
                        }
                        historyItem.RectTransform.anchoredPosition = orignPos + new Vector2(curWidth, -height * curColumn);
                        curWidth += width;
                        historyItem.gameObject.SetActive(true);
                    },false);
            }
        }
        
        private async void SetIcon(Image image, string icon)
        {
            if (string.IsNullOrEmpty(icon))
            {
                return;
            }

            if (image == null)
            {
                return;
            }

            var texture = await ResourceService.Instance.LoadTexture2DAsync(icon);
            if (texture != null)
            {
                UnityUtils.ChangeImageSprite(image, texture);
            }
        }
    }
}
