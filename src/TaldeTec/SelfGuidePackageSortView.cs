/*
 * Runs the drop-down list of sort options. Each option pairs a sort type with its toggle and
 * label. Picking an option that is not already on switches it on, switches off the last pick,
 * hides the panel and sends the sort and label to Callback. Show and Hide move the panel into or
 * out of view at once and turn the arrow.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;
using System;


namespace TaldeTec
{
    public class SelfGuidePackageSortView : MonoBehaviour
    {
        /// <summary>
        /// Set in the Inspector: the sort type each option sends, plus the toggle and text it uses.
        /// </summary>
        [System.Serializable]
        public class CategoryBtn
        {
            public PackageTourConditionSortType Sort;

            public Toggle Toggle;

            public Text Text;
        }

        private Vector3[] corners = new Vector3[4];

        [SerializeField] private CategoryBtn[] categoryBtns;

        public Action<PackageTourConditionSortType, string> Callback;
        
        private PackageTourConditionSortType lastSort;

        [SerializeField] private GameObject arrow;

        [SerializeField] private GameObject maskGo;

        private Toggle lastChoose;

        private void Awake()
        {
            foreach (var categoryBtn in categoryBtns)
            {
                // The click listener sits on the toggle's parent object, not on the toggle itself.
                EventTriggerListener.Get(categoryBtn.Toggle.transform.parent.gameObject).OnClick += (GameObject obj) =>
                {
                    // Picking the option that is already on changes nothing and does not fire
                    // Callback.
                    if (categoryBtn.Toggle.isOn)
                    {
                        return;
                    }

                    categoryBtn.Toggle.isOn = true;
                    // lastChoose is null after Reset or before the first pick, so there is nothing
                    // to switch off.
                    if (lastChoose != null)
                    {
                        lastChoose.isOn = false;
                    }

                    Hide();
                    // Sends the option's displayed label, which the page copies into its sort
                    // text.
                    Callback?.Invoke(categoryBtn.Sort, categoryBtn.Text.text);
                    lastChoose = categoryBtn.Toggle;
                };
            }

            EventTriggerListener.Get(maskGo).OnClick += (GameObject obj) =>
            {
                Hide();
            };
        }

        public void Reset()
        {
            lastChoose = null;
            foreach (var categoryBtn in categoryBtns)
            {
                categoryBtn.Toggle.isOn = false;
            }
        }

        public void Show()
        {
            arrow.transform.eulerAngles = Vector3.zero;
            // A zero-length tween moves the panel to x 0 straight away.
            transform.DOLocalMoveX(0, 0f);
        }

        public void Hide()
        {
            arrow.transform.eulerAngles = Vector3.forward * 180;
            // Moves the panel to x 1000, out of view, at once and turns the arrow 180 degrees.
            transform.DOLocalMoveX(1000, 0f);
        }

        /// <summary>
        /// Switches on only the first option and fires Callback once for it. With an empty array,
        /// nothing is switched on and nothing is fired.
        /// </summary>
        public void SetDefault()
        {
            for (int i = 0; i < categoryBtns.Length; ++i)
            {
                categoryBtns[i].Toggle.isOn = i == 0;
                if (categoryBtns[i].Toggle.isOn)
                {
                    Callback?.Invoke(categoryBtns[i].Sort, categoryBtns[i].Text.text);
                }
            }
        }
    }
}
