/*
 * Shows up to two one-time guide steps on a figure detail screen, recording them in SettingService
 * as guides 3 and 4. ShowGuide marks a guide complete as soon as it shows it. Clicking the first
 * step hides it and, for a person figure, reveals the second; clicking the second hides the whole
 * guide object.
 */
using UnityEngine;
using FensaBex.Common;

namespace TaldeTec
{
    public class FigureDetailGuide : MonoBehaviour
    {
        private GameObject _guide1;
        private GameObject _guide2;
        private bool isPerson = false;
        void Awake()
        {
            GameObjectRef objRef = GetComponent<GameObjectRef>();
            _guide1 = objRef["Guide1"];
            _guide2 = objRef["Guide2"];
            EventTriggerListener.Get(objRef["Rect1"]).OnClick += Click1_Btn;
            EventTriggerListener.Get(objRef["Rect2"]).OnClick += Click2_Btn;
        }

        public void ShowGuide(bool isPerson)
        {
            this.isPerson = isPerson;
            // Guide 3 takes priority: the first call ever shows step one whatever isPerson is, and
            // a later call with isPerson true shows step two directly if guide 4 is still not
            // complete.
            if (!SettingService.Instance.IsGuideComplete(3))
            {
                SettingService.Instance.SetGuideComplete(3);
                _guide1.SetActive(true);
                _guide2.SetActive(false);
            }
            else if (isPerson && !SettingService.Instance.IsGuideComplete(4))
            {
                SettingService.Instance.SetGuideComplete(4);
                _guide1.SetActive(false);
                _guide2.SetActive(true);
            }
        }

        void Click1_Btn(GameObject obj)
        {
            _guide1.SetActive(false);
            // Uses the isPerson value saved by the latest ShowGuide call, so for non-person
            // figures the guide ends after step one.
            if (isPerson)
            {
                _guide2.SetActive(true);
            }
        }

        void Click2_Btn(GameObject obj)
        {
            _guide2.SetActive(false);
            gameObject.SetActive(false);
        }
    }
}
