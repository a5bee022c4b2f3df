/*
 * A guide overlay whose "Rect" click forwards to ExploreGui.ExploreBtn_OnClick only on the first
 * click, because _index then stays above zero. Disabling the object hides the "Guide1" child, and
 * a click with no ExploreGui assigned is ignored.
 */
using UnityEngine;
using FensaBex.Common;

namespace TaldeTec
{
    public class ExlporeGuide : MonoBehaviour
    {
        public ArriveRemindGui ExploreGui;

        private GameObject _guide1;

        private int _index;

        void Awake()
        {
            GameObjectRef objectRef = GetComponent<GameObjectRef>();

            _guide1 = objectRef["Guide1"];

            EventTriggerListener.Get(objectRef["Rect"].gameObject).OnClick += Click_Btn;
        }

        private void OnDisable()
        {
            _guide1.SetActive(false);
        }

        void Click_Btn(GameObject obj)
        {
            if (ExploreGui == null)
                return;
            if (_index == 0)
            {
                ExploreGui.ExploreBtn_OnClick(null);
                _index++;
            }
        }
    }
}
