/*
 * One toggle in a list of scenic areas. An area that isn't open can't be toggled, and tapping it
 * shows a "coming soon" toast instead. Selecting an item enlarges and darkens its label, shows the
 * selection marker and passes the area to the callback given to InitItem.
 */
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;

namespace TaldeTec
{
    public class ScenicAreaItem : MonoBehaviour
    {
        [SerializeField] private Text scenicSpotName;

        [SerializeField] private GameObject chooseObj;

        private CityScenicsDto scenicAreaDto;

        private Toggle toggle;

        private System.Action<CityScenicsDto> toggleEvent;

        private bool IsOpen;

        private void Awake()
        {
            toggle = GetComponent<Toggle>();
            toggle.onValueChanged.AddListener(toggleValueChanged);
            EventTriggerListener.Get(gameObject).OnClick += (o) =>
            {
                if (!IsOpen)
                {
                    TipManager.Instance.Toast("即将开放，敬请期待");
                }
            };
        }

        public void InitItem(CityScenicsDto cityScenicsDto, System.Action<CityScenicsDto> action, int index)
        {
            scenicAreaDto = cityScenicsDto;
            scenicSpotName.text = cityScenicsDto.name;
            IsOpen =  cityScenicsDto.isOpen;
            toggleEvent = action;
            toggle.interactable = IsOpen;
            // Only the first item starts selected. Unity's Toggle fires onValueChanged only when
            // the value actually changes, so this reports that item through the callback unless it
            // was already on.
            toggle.isOn = index == 0;
        }

        private void toggleValueChanged(bool isOn)
        {
            scenicSpotName.fontSize = isOn ? 36 : 30;
            scenicSpotName.color = isOn ? new Color32(0x20, 0x1c, 0X18, 0xff) : new Color32(0x55, 0x55, 0x55, 0xff);
            chooseObj.transform.localScale = isOn ? Vector3.one : Vector3.zero;
            if (isOn && scenicAreaDto != null) toggleEvent?.Invoke(scenicAreaDto);
        }
    }
}
