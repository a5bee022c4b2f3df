/*
 * A filter panel for self-guide packages with four option groups: theme, crowd, date and supplier.
 * Init builds the groups from the PackageCondition lists. Clicking an option stores its id in
 * PlayIdMap and its toggle in ChooseToggleMap under the group key. The sure button hides the
 * panel, writes the ids into the condition object given to Init and invokes RefreshView. Reset
 * zeroes the ids and writes them at once without invoking RefreshView.
 */
using System.Collections.Generic;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TaldeTec
{
    public class SelfGuideScreeningView : MonoBehaviour
    {
        [SerializeField] ItemList conditionList;
        [SerializeField] GameObject resetBtnGo;
        [SerializeField] GameObject sureBtnGo;
        [SerializeField] GameObject maskGo;
        
        /// <summary>
        /// The caller's object, changed in place. It stays null until Init, so SetCondition does
        /// nothing before then.
        /// </summary>
        private PackageTourConditionDto condition = null;

        /// <summary>
        /// The ids are 0 both at start and after a reset.
        /// </summary>
        public Dictionary<string, int> PlayIdMap = new Dictionary<string, int>();
        public Dictionary<string, Toggle> ChooseToggleMap = new Dictionary<string, Toggle>();

        public System.Action RefreshView;
        void Awake()
        {
            EventTriggerListener.Get(maskGo).OnClick += (obj) =>
            {
                this.Hide();
            };
            EventTriggerListener.Get(resetBtnGo).OnClick += Reset_OnClick;
            EventTriggerListener.Get(sureBtnGo).OnClick += (obj) =>
            {
                this.Hide();
                // The ids are written before RefreshView, so the listener reads the updated
                // condition.
                this.SetCondition();
                this.RefreshView?.Invoke();
            };

            PlayIdMap.Add("theme_play",0);
            PlayIdMap.Add("crowd_play",0);
            PlayIdMap.Add("play_date",0);
            PlayIdMap.Add("supplier",0);
            
            ChooseToggleMap.Add("theme_play",null);
            ChooseToggleMap.Add("crowd_play",null);
            ChooseToggleMap.Add("play_date",null);
            ChooseToggleMap.Add("supplier",null);
        }

        public void SetCondition()
        {
            if (condition == null) return;
            
            condition.theme = PlayIdMap["theme_play"];
            condition.crowd = PlayIdMap["crowd_play"];
            condition.date = PlayIdMap["play_date"];
            condition.supplier = PlayIdMap["supplier"];
        }

        

        public void Reset()
        {
            this.PlayIdMap["theme_play"] = 0;
            this.PlayIdMap["crowd_play"] = 0;
            this.PlayIdMap["play_date"] = 0;
            this.PlayIdMap["supplier"] = 0;

            // Stored toggles are switched off before their references are dropped.
            foreach (var toggle in ChooseToggleMap)
            {
                if(toggle.Value!=null)
                    toggle.Value.isOn = false;
            }

            ChooseToggleMap["theme_play"] = null;
            ChooseToggleMap["crowd_play"] = null;
            ChooseToggleMap["play_date"] = null;
            ChooseToggleMap["supplier"] = null;
        }

        public void Show()
        {
            // A zero duration moves the panel at once, to local x 0 here and to 1000 in Hide.
            transform.DOLocalMoveX(0, 0);
        }

        public void Hide()
        {
            transform.DOLocalMoveX(1000, 0);
        }

        public void Init(PackageCondition data,PackageTourConditionDto con)
        {
            condition = con;
            var list = new List<ConditionData>
            {
                new ConditionData { Key = "theme_play", Value = data.theme_play},
                 new ConditionData { Key = "crowd_play", Value = data.crowd_play},
                 new ConditionData { Key = "play_date", Value = data.play_date},
                 new ConditionData { Key = "supplier", Value = data.supplier}
            };
            for (int i = 0; i < list.Count; i++)
            {
                conditionList.Refresh(i, list[i], (dic, obj) =>
                {
                    // Each key must exist in PackageConditionMap to get its title.
                    obj.transform.Find("Title").GetComponent<Text>().text = SelfGuideTourService.PackageConditionMap[dic.Key];
                    var tagContent = obj.transform.Find("Content").GetComponent<ItemList>();
                    int num = 0;
                    // Each group's value maps option id to label. num gives each option its
                    // position in the content list.
                    foreach (var item in dic.Value)
                    {
                        tagContent.Refresh(num++, item, (d, obj2) =>
                        {
                            obj2.transform.Find("Toggle").GetComponent<PackageLabelItem>().BgText.text = d.Value;
                            EventTriggerListener.Get(obj2).OnClick += (btn) =>
                            {
                                var tog = obj2.transform.Find("Toggle").GetComponent<Toggle>();
                                // Clicking the option already chosen for this group does nothing.
                                // Otherwise its id and toggle become the group's choice.
                                if (this.ChooseToggleMap[dic.Key] == tog) return;

                                tog.isOn = true;
                                this.PlayIdMap[dic.Key] = d.Key;
                                this.ChooseToggleMap[dic.Key] = tog;
                            };
                        }, true);
                    }
                    
                    
                }, true);
            }
            
            // The buttons' parent moves to last so it follows the option groups.
            sureBtnGo.transform.parent.SetAsLastSibling();
        }

        public void Reset_OnClick(GameObject obj)
        {
            Reset();
            // The zeros reach the condition at once, but RefreshView runs only from the sure
            // button.
            SetCondition();
        }
        
        class ConditionData
        {
            public string Key;
            public Dictionary<int, string> Value;
        }
    }
}
