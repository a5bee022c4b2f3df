/*
 * Keeps a purchase quantity between BuyNumMin and BuyNumMax, driven by an add button, a reduce
 * button and a text field. Each change clamps Num, reports it through AddAction and writes it back
 * to the field, so the shown text always matches the clamped value.
 */
using FensaBex.Common;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class AddNumCtr : MonoBehaviour
    {
        [SerializeField] private InputField numInput;
        [SerializeField] private GameObject addBtnGo;
        [SerializeField] private GameObject reduceBtnGo;
        public int BuyNumMin = 1;
        public int BuyNumMax = 1000;
        /// <summary>
        /// Starts at 0 until Reset or an edit sets it.
        /// </summary>
        public int Num { get; private set; }
        public Action<int> AddAction;
        private void Awake()
        {
            EventTriggerListener.Get(addBtnGo).OnClickDown += (o) =>
            {
                AddBuyNum();
            };
            EventTriggerListener.Get(reduceBtnGo).OnClickDown += (o) =>
            {
                // Stepping down from BuyNumMin clamps straight back to it. For example, 1 - 1 = 0
                // clamps to 1.
                AddBuyNum(-1);
            };

            //改变输入框
            numInput.onEndEdit.AddListener((v) =>
            {
                // Empty text, "0" or anything below the minimum falls back to BuyNumMin. Larger
                // values are clamped instead, so "5000" becomes 1000.
                if (string.IsNullOrEmpty(v) || v.Equals("0") || int.Parse(v) < BuyNumMin)
                {
                    Num = BuyNumMin;
                }
                else
                {
                    Num = Mathf.Clamp(int.Parse(v), BuyNumMin, BuyNumMax);
                }
                AddAction?.Invoke(Num);
                // Rewrites the field so a clamped entry shows the value actually kept.
                numInput.text = Num.ToString();
            });
        }
        public void Reset()
        {
            Num = BuyNumMin;
            numInput.text = Num.ToString();
            AddAction?.Invoke(Num);
        }
        private void AddBuyNum(int isAdd = 1)
        {
            // isAdd is the step: 1 from the add button and -1 from the reduce button.
            Num += isAdd;
            Num = Mathf.Clamp(Num, BuyNumMin, BuyNumMax);
            AddAction?.Invoke(Num);
            numInput.text = Num.ToString();
        }
    }
}
