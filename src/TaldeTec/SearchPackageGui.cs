/*
 * Searches tour packages by keyword. Init wires the field, the buttons and SearchHistoryEvent
 * once. OnInitDataStart fetches the hot and recommended keywords on the first opening, then
 * rebuilds those lists and the saved history on each opening. Every chip, whether hot, recommended
 * or historical, only writes its text into the field; the field's onValueChanged then runs
 * SearchByKey, so all searches take one path. History is stored through SettingService and read
 * again whenever it changes.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using FensaBex.Common;
using System.Collections.Generic;
using UniRx;
using UnityEngine.EventSystems;
using System;
using DG.Tweening;
using FensaBex.TaldeTec.View;

namespace TaldeTec
{
    public class SearchPackageGui : BaseGui
    {
        private SelfGuideTourService selfGuideTourService;

        private SearchPackageDto searchPackageDto;

        private string[] hotDtoList;
        
        private string[] recomDtoList;

        private InputField searchInput;

        private ItemList hotSearchList;

        private ItemList recomSearchList;

        private ItemList historyList;

        private Text placeHolder;

        /// <summary>
        /// History as last read from SettingService; replaced on each refresh.
        /// </summary>
        private List<SearchPackageHistoryDto> searchPackageHistoryDtos;

        private Transform resultView;

        private TableView searchResultTable;

        private Transform content;

        private ItemList resultList;

        private GameObject searchResultView;

        private GameObject resultEmpty;

        private GameObject clearContentBtn;
        public override void Init()
        {
            base.Init();
            selfGuideTourService = uFrameKernel.Container.Resolve<SelfGuideTourService>();
            
            GameObjectRef refs = GetComponent<GameObjectRef>();

            searchInput = refs["SearchField"].GetComponent<InputField>();
            
            placeHolder = refs["Placeholder"].GetComponent<Text>();
            
            hotSearchList = refs["HotSearchList"].GetComponent<ItemList>();

            recomSearchList = refs["RecoSearchList"].GetComponent<ItemList>();

            historyList = refs["HistoryList"].GetComponent<ItemList>();

            searchResultView = refs["TableView"];

            clearContentBtn = refs["ClearContentBtn"];

            resultView = refs["SearchResultView"].transform;

            content = refs["Content"].transform;

            resultList = content.GetComponent<ItemList>();

            resultEmpty = refs["ResultEmpty"];

            // Every change runs SearchByKey, including changes made in code by chips, the clear
            // button and Close.
            searchInput.onValueChanged.AddListener(SearchByKey);
            
            EventTriggerListener.Get(refs["CancelBtn"]).OnClick +=
                o =>
                {
                    AudioManager.Instance.PlayAudio("exit");
                    GuiManager.Instance.Close(this);
                };
            
            // Clears the stored history through SettingService and redraws the list from what it
            // now returns.
            EventTriggerListener.Get(refs["DeleteBtn"]).OnClick +=
                o =>
                {
                    AudioManager.Instance.PlayAudio("click");
                    SettingService.Instance.ClearSearchPackageHistory();
                    RefreshSearchHistory();
                };

            // Hides itself and empties the field; SearchByKey then hides the results because the
            // key is empty.
            EventTriggerListener.Get(clearContentBtn).OnClick +=
                o =>
                {
                    o.SetActive(false);
                    searchInput.text = "";
                };

            // The history entry takes the field's current text, not anything carried by the event,
            // stamped with the current time.
            OnEvent<SearchHistoryEvent>().Subscribe(p =>
            {
                SettingService.Instance.CacheSearchPackageHistory(new SearchPackageHistoryDto()
                {
                    name = searchInput.text,
                    CacheTime = DateTime.Now
                });
                RefreshSearchHistory();
            }).DisposeWith(this);
        }

        public override async void OnInitDataStart()
        {
            // The data is fetched once and kept for later openings. A null answer is retried on
            // the next opening, and RefreshSerchList then returns without touching the lists.
            if (searchPackageDto == null)
            {
                searchPackageDto = await selfGuideTourService.GetSearchPackageData();
            }
            base.OnInitDataStart();
            RefreshSerchList();
            RefreshSearchHistory();
        }

        private void RefreshSerchList()
        {
            if (searchPackageDto == null)
                return;
            hotDtoList = searchPackageDto.hot;
            // Once the dto exists, hot and recom are read for Length without a null check, so both
            // must be set.
            recomDtoList = searchPackageDto.recom;
            if (hotSearchList != null)
            {
                hotSearchList.Reset();
                for (int i = 0; i < hotDtoList.Length; i++)
                {
                    hotSearchList.Refresh(i, hotDtoList[i], (data, o) =>
                    {
                        o.transform.GetComponentInChildren<Text>().text = data;
                        EventTriggerListener.Get(o).OnClick += obj =>
                        {
                            AudioManager.Instance.PlayAudio("click");
                            searchInput.text = data;
                        };
                    });
                }
            }

            if (recomSearchList != null)
            {
                recomSearchList.Reset();
                for (int i = 0; i < recomDtoList.Length; i++)
                {
                    recomSearchList.Refresh(i, recomDtoList[i], (data, o) =>
                    {
                        o.transform.GetComponentInChildren<Text>().text = data;
                        EventTriggerListener.Get(o).OnClick += obj =>
                        {
                            AudioManager.Instance.PlayAudio("click");
                            searchInput.text = data;
                        };
                    });
                }
            }
        }

        /// <summary>
        /// If GetSearchHistory returns null, the list is left as it was rather than cleared;
        /// otherwise it is rebuilt in the order returned.
        /// </summary>
        private void RefreshSearchHistory()
        {
            searchPackageHistoryDtos =
                    SettingService.Instance.GetSearchPackageHistory();
            if (searchPackageHistoryDtos == null)
            {
                return;
            }

            if (historyList != null)
            {
                historyList.Reset();
                for (int i = 0; i < searchPackageHistoryDtos.Count; i++)
                {
                    historyList.Refresh(i, searchPackageHistoryDtos[i], (data, o) =>
                    {
                        o.transform.GetComponentInChildren<Text>().text = data.name;
                        EventTriggerListener.Get(o).OnClick += obj =>
                        {
                            AudioManager.Instance.PlayAudio("click");
                            searchInput.text = data.name;
                        };
                    });
                }
            }
        }

        /// <summary>
        /// An empty key hides the clear button, scales the results view to zero and stops; any
        /// other key shows both before searching.
        /// </summary>
        private async void SearchByKey(string keyWord)
        {
            var resetKey = string.IsNullOrEmpty(keyWord);
            clearContentBtn.SetActive(!resetKey);
            resultView.localScale = resetKey ? Vector3.zero : Vector3.one;
            if (resetKey)
                return;
            // When keystrokes come quickly, a search finishing after the text has changed is
            // dropped, so older results never overwrite newer ones.
            var result = await selfGuideTourService.SearchPackageByKeyword(keyWord);
            if (keyWord != searchInput.text)
                return;
            // ResultEmpty is shown, at scale one, only when the search returned no items.
            resultEmpty.transform.localScale = result.Count > 0 ? Vector3.zero : Vector3.one;
            resultList.Reset();

            for (int i = 0; i < result.Count; i++)
            {
                resultList.Refresh(i, result[i], (data, ojb) =>
                {
                    ojb.GetComponent<SearchResultItem>().SetResultItem(result[i]);
                });
            }
            // Rebuilds the layout of Content now, so its size already fits the new items in this
            // frame.
            LayoutRebuilder.ForceRebuildLayoutImmediate(content.rectTransform());
        }

        /// <summary>
        /// Emptying the field runs SearchByKey with an empty key, which hides the results and the
        /// clear button for the next opening.
        /// </summary>
        public override void Close()
        {
            base.Close();
            searchInput.text = "";
        }
    }
}
