/*
 * Restyles a Toggle's label from its on or off state. Bold, color and font size are each switched
 * only when IsFontStyle, IsColor or IsFontSize is set.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FensaBex.Common
{
    [RequireComponent(typeof(Toggle))]
    public class QtToggleBold : MonoBehaviour
    {
        public Text TargetText;

        [SerializeField] private Color _normalColor;

        [SerializeField] private Color _chooseColor;

        [SerializeField] private int normalSize;

        [SerializeField] private int chooseSize;

        private Toggle _toggle;

        public bool IsFontStyle;
        public bool IsColor;
        public bool IsFontSize;

        void Awake()
        {
            _toggle = GetComponent<Toggle>();
            if (_toggle != null)
            {
                _toggle.onValueChanged.AddListener(OnToggle);
                // Applying the current state once here makes the label correct before the first
                // change event.
                OnToggle(_toggle.isOn);
            }
            else
            {
                Debug.LogError("找不到 Toggle.");
            }
        }

        /// <summary>
        /// This can also be called directly to restyle the label without changing the toggle, and
        /// it does nothing when TargetText is null.
        /// </summary>
        public void OnToggle(bool state)
        {
            if (TargetText != null)
            {
                if (IsFontStyle)
                    TargetText.fontStyle = state ? FontStyle.Bold : FontStyle.Normal;

                if (IsColor)
                    TargetText.color = state ? _chooseColor : _normalColor;

                // Sizes are written as they are, so both size fields need values when IsFontSize
                // is on.
                if (IsFontSize)
                    TargetText.fontSize = state ? chooseSize : normalSize;
            }
           
        }
    }
}
