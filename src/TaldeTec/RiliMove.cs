/*
 * Lets the user drag a date column vertically to step the year, month or day of a SelectDate,
 * chosen by this object's name being "Year", "Month" or "Day". While the pointer is held, Update
 * moves the column each frame by the pointer's vertical motion; once it sits moveDis units or more
 * from its rest height po, the matching Temp value goes up if the column is above rest and down if
 * below, and the column snaps back. When SelectDate.TimeOverFlow reports true, the column snaps
 * back without UpdateTime being called. Releasing the pointer returns the column to po on the next
 * frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace TaldeTec
{
    public class RiliMove : MonoBehaviour ,IPointerDownHandler,IPointerUpHandler
    {

        [SerializeField]
        private SelectDate SelectDate;

        /// <summary>
        /// Distance in local units the column must travel from po before one step is applied.
        /// </summary>
        private float moveDis=15f;

        private string nameStr;

        private bool isDown = false;
        private bool allowAdd=false;
        private bool allowSub=false;
        private Vector3 vo, vn;

        float dis=0;
        float po;
        void Awake()
        {
            // Rest height of the column, read once in Awake; every snap-back returns to this y.
            po = GetComponent<RectTransform>().localPosition.y;
            nameStr = gameObject.name;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            vo = Input.mousePosition;
            isDown = true;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            isDown = false;
        }

        private void Update()
        {
            if (isDown)
            {
                vn = Input.mousePosition;
                // Per-frame pointer delta; moving from y 300 to 306 gives dis 6, so three such
                // frames put the column 18 above rest, past 15, and trigger one increment.
                dis = vn.y - vo.y;
                vo = vn;
                gameObject.GetComponent<RectTransform>().localPosition = gameObject.GetComponent<RectTransform>().localPosition + new Vector3(0, dis, 0);

                if (Mathf.Abs(po - GetComponent<RectTransform>().localPosition.y) >= moveDis)
                {
                    // A negative difference means the column sits above its rest height, i.e. it
                    // was dragged upward, which increments.
                    if (po - GetComponent<RectTransform>().localPosition.y < 0)
                    {
                        // Any other object name changes no value but still snaps the column back.
                        if (nameStr == "Year")
                            SelectDate.TempYear++;
                        else if (nameStr == "Month")
                            SelectDate.TempMonth ++;
                        else if (nameStr == "Day")
                            SelectDate.TempDay++;
                    }
                    else
                    {
                        if (nameStr == "Year")
                            SelectDate.TempYear--;
                        else if (nameStr == "Month")
                            SelectDate.TempMonth--;
                        else if (nameStr == "Day")
                            SelectDate.TempDay--;
                    }

                    // On overflow the snap-back happens but UpdateTime is skipped.
                    if (SelectDate.TimeOverFlow())
                    {
                        gameObject.GetComponent<RectTransform>().localPosition = new Vector3(gameObject.GetComponent<RectTransform>().localPosition.x, po);
                        return;
                    }

                    SelectDate.UpdateTime();
                    gameObject.GetComponent<RectTransform>().localPosition = new Vector3(gameObject.GetComponent<RectTransform>().localPosition.x, po);
                }
            }
            else
            {
                gameObject.GetComponent<RectTransform>().localPosition = new Vector3(gameObject.GetComponent<RectTransform>().localPosition.x, po);
            }
        }
    }
}
