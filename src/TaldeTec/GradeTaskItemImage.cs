/*
 * UI component for one grade task entry. It shows whether the task is done by switching between
 * two child objects, and it reacts to pointer clicks by writing a log line.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace TaldeTec
{
    public class GradeTaskItemImage : GradeTaskItemImageBase,IPointerClickHandler
    {
        public Image Icon;
        public GameObject NotDo;
        public GameObject Do;



        public void SetIcon(Texture2D texture)
        {
        }

        /// <summary>
        /// Sets each object to the opposite state, so exactly one of NotDo and Do stays active.
        /// </summary>
        public void SetStatus(bool isDo)
        {
            NotDo.SetActive(!isDo);
            Do.SetActive(isDo);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            Debugger.Log("点击");
        }
    }
}
