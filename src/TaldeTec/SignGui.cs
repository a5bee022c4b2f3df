/*
 * Confirmation popup for daily sign-in. SetData shows today's reward and the next day's reward for
 * the current streak, and the button closes the popup and publishes ClickSignEvent for another
 * handler to perform the sign-in.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class SignGui : BaseGui
    {
        Text _grade;
        Text _nextSign;

        public override void Init()
        {
            base.Init();
            GameObjectRef refs = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(refs["SignBtn"]).OnClick += SignBtn_OnClick;
            _grade = refs["Grade"].GetComponent<Text>();
            _nextSign = refs["NextSign"].GetComponent<Text>();
        }

        /// <summary>
        /// index counts days from 0. For example, index 0 gives SignGrade(1) = 3 as the grade,
        /// SignGrade(2) = 5 as the next reward, and the streak text shows 1 day.
        /// </summary>
        public void SetData(int index)
        {
            _grade.text = SignGrade(index + 1).ToString();
            int n = SignGrade(index + 2);
            _nextSign.text = string.Format("已连续签到{0}天下次签到{1}", index + 1, n);
        }

        void SignBtn_OnClick(GameObject obj)
        {
            MonoBehaviour.print("确认签到");
            // The popup closes before the event is published, so the handler sees it already
            // closed.
            GuiManager.Instance.Close(this);
            ClickSign();
        }

        void ClickSign()
        {
            this.Publish(new ClickSignEvent());
        }

        /// <summary>
        /// Fixed reward table for streak days 1 to 6. Day 7 and any later day, and also 0 or
        /// negative input, fall through to 29.
        /// </summary>
        int SignGrade(int n)
        {
            if (n == 1)
            {
                return 3;
            }
            else if (n == 2)
            {
                return 5;
            }
            else if (n == 3)
            {
                return 8;
            }
            else if (n == 4)
            {
                return 12;
            }
            else if (n == 5)
            {
                return 17;
            }
            else if (n == 6)
            {
                return 23;
            }
            else
            {
                return 29;
            }
        }
    }
}
