using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
    /// <summary>
    /// Shows the objects of a toggle's on state and hides those of its off state, whenever the
    /// toggle changes; DoToggle applies the state the toggle has now.
    /// </summary>
    [RequireComponent(typeof(Toggle))]
    public class QtToggleObjects : MonoBehaviour
    {
        [SerializeField] private GameObject[] onObjects;
        [SerializeField] private GameObject[] offObjects;

        private Toggle _toggle;

        void Awake()
        {
            _toggle = GetComponent<Toggle>();
            _toggle.onValueChanged.AddListener(OnToggle);
        }

        public void DoToggle()
        {
            OnToggle(_toggle.isOn);
        }

        private void OnToggle(bool state)
        {
            foreach (var go in onObjects) go.SetActive(state);
            foreach (var go in offObjects) go.SetActive(!state);
        }
    }
}
