/*
 * Fills a sign-in row of Sum slots through an ItemList on the same object. Slots before the
 * current index show an OK mark, and the slot at the index shows a button only while not yet
 * signed. Each slot shows its day and the reward from a fixed table. Clicking the button opens the
 * sign-in window and passes it the current index. SetIsSign only takes effect at the next
 * SetCount, because _isSign is read only when the slots refresh.
 */
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;
using System;

namespace TaldeTec
{
    public class SignItem : SignItemBase
    {
        /// <summary>
        /// Number of slots drawn by SetCount, and therefore the highest day number passed to
        /// SignGrade.
        /// </summary>
        public int Sum = 7;
        public UserSignView UserSignView;
        /// <summary>
        /// Set in Awake; SetCount needs it, so it must not be called before Awake.
        /// </summary>
        private ItemList _contentItemlist;
        private int _index;

        private bool _isSign;


        public override void Awake()
        {
            base.Awake();
            _contentItemlist = GetComponent<ItemList>();
        }


        /// <summary>
        /// n is the slot index of the current day and counts from 0. With n = 2, slots 0 and 1 show
        /// OK, and slot 2 shows the button if not signed.
        /// </summary>
        public void SetCount(int n)
        {
            _index = n;
            _contentItemlist.Reset();
            // The list is reset first so that every slot is refilled, each through the Sign
            // callback.
            for (int i = 0; i < Sum; i++)
            {
                _contentItemlist.Refresh(i, i, Sign);
            }
        }

 

        /// <summary>
        /// Only stores the flag; the buttons change at the next SetCount.
        /// </summary>
        public void SetIsSign(bool isSign)
        {
            _isSign = isSign;
        }


        private void Sign(int n, GameObject obj)
        {
            GameObjectRef objRef = obj.GetComponent<GameObjectRef>();
            // Uses n + 1 so that labels and rewards count from 1: slot 0 gets day 1 and the reward
            // SignGrade(1) = 3.
            objRef["Text"].GetComponent<Text>().text = "第" + (n + 1) + "天";
            objRef["Grade"].GetComponent<Text>().text = "+" + SignGrade(n+1);
            // A refilled slot is the same object, so its handler is taken off before it is added.
            EventTriggerListener.Get(objRef["Btn"]).OnClick -= Btn_OnClick;
            EventTriggerListener.Get(objRef["Btn"]).OnClick += Btn_OnClick;
            // The button appears only on the current slot and only while _isSign is false.
            objRef["Btn"].SetActive(n == _index && _isSign == false);
            // Slots before the current index get the OK mark; the current slot and later ones do
            // not.
            objRef["OK"].SetActive(n < _index);
        }

        /// <summary>
        /// async void, so the component does not wait for the window to open, and the window gets
        /// the index that is current when it finishes opening.
        /// </summary>
        private async void Btn_OnClick(GameObject obj)
        {
            print("签到弹窗");
            var gui  = await GuiManager.Instance.OpenAsync<SignGui>();
            gui.SetData(_index);
        }

        /// <summary>
        /// Reward table by day: 1→3, 2→5, 3→8, 4→12, 5→17, 6→23. Any other value, day 7 included,
        /// gets 29.
        /// </summary>
        private int  SignGrade(int n)
        {
            if (n ==1)
            {
                return 3;
            }

            if (n ==2)
            {
                return 5;
            }
            
            if (n ==3)
            {
                return 8;
            }
            
             if (n ==4)
            {
                return 12;
            }
             
             if (n ==5)
            {
                return 17;
            }
             
             if (n ==6)
            {
                return 23;
            }
             
             
             return 29;

        }
    }
}
