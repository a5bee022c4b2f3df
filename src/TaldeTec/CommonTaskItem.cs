/*
 * Shows one grade task row from a GradeTaskDto and lets the player claim its award by clicking it.
 * SetDate stores the task id and derives a state: incomplete tasks are NoGet, complete but
 * unclaimed ones IsGeting, claimed ones Geted, and that state picks which images, badge and effect
 * are visible. A click acts only in IsGeting: it awaits GradeService.GetGradeTaskAward(id), and on
 * success waits _time seconds, plays the "gold" sound and has the parent ActivityCommonTaskGui
 * reload its tasks; on failure a popup is shown. SetDate has to run before clicks matter, since it
 * sets both id and type.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using FensaBex.Common;
using UnityEngine.EventSystems;

namespace TaldeTec
{
    public class CommonTaskItem : MonoBehaviour,IPointerClickHandler
    {
        public ActivityCommonTaskGui ActivityCommonTaskGui;
        public Text Name;
        public Text CurrentText;
        public Slider Slider;
        public Text AwardText;
        public GameObject GetAward;

        public Image ItemBg;
        public Image ItemBgGray;
        public Image Item;
        
        public GameObject EffectGo;

        private TaskType type;
        private int id;

        /// <summary>
        /// Seconds to wait after a successful claim before the refresh runs.
        /// </summary>
        private float _time = 0.3f;

        public void OnPointerClick(PointerEventData eventData)
        {
            Click();
        }

        private async void Click()
        {
            if (type == TaskType.IsGeting)
            {
                if (await GradeService.Instance.GetGradeTaskAward(id))
                {
                    UniRxUtils.Delay(_time, RefreshTask);
                }
                else
                {
                    FensaBex.Common.TipManager.Instance.ShowNewPop1("领奖错误", GeneralText.PopTitle1, "确认", "取消");
                }
            }
        }

        private async void RefreshTask()
        {
            AudioManager.Instance.PlayAudio("gold");

            await ActivityCommonTaskGui.RefreshTask(false);
        }

        public void SetDate(GradeTaskDto dto)
        {
            id = dto.id;
            Name.text = dto.name;
            CurrentText.text = string.Format("{0}/{1}", dto.progress, dto.value);
            // Fill ratio of the slider, cast to float to avoid integer division; progress 3 of
            // value 10 gives 0.3.
            Slider.value = (float)dto.progress / (float)dto.value;

            if (dto.awards != null && dto.awards.Length > 0)
            {
                // Only the first award's num is shown; a null or empty awards array shows "0".
                AwardText.text = string.Format("{0}", dto.awards[0].num);
            }
            else
            {
                AwardText.text = "0";
            }
            
            if (dto.is_complete)
            {
                if (dto.is_get)
                {
                    type = TaskType.Geted;
                }
                else
                {
                    type = TaskType.IsGeting;
                }
            }
            else
            {
                type = TaskType.NoGet;
            }
            
            GetAward.SetActive(type == TaskType.Geted);
            EffectGo.SetActive(type == TaskType.IsGeting);

            // Images are hidden by scaling to zero rather than deactivating; NoGet shows only the
            // gray background, every other state the colored background and item.
            if (type == TaskType.NoGet)
            {
                ItemBg.transform.localScale = Vector3.zero;
                ItemBgGray.transform.localScale = Vector3.one;
                Item.transform.localScale = Vector3.zero;
            }
            else
            {
                ItemBg.transform.localScale = Vector3.one;
                ItemBgGray.transform.localScale = Vector3.zero;
                Item.transform.localScale = Vector3.one;
            }
        }
    }
}
