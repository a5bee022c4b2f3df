/*
 * Shows a footer tab button's on or off look and the visibility of its panel parent, both through
 * the IsOn property.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class ToggleButton : MonoBehaviour
    {
        [SerializeField] private GameObject _normal;
        [SerializeField] private GameObject _choose;
        [SerializeField] private Color _normalColor;
        [SerializeField] private Color _chooseColor;
        [SerializeField] private Text _label;
        public FooterPanelType Type;
        public Transform PanelParent;
        [HideInInspector]
        public BaseGui Panel;

        private bool _isOn;

        public bool IsOn
        {
            get => _isOn;
            set
            {
                // Parts are shown or hidden by setting their scale to zero or one, so their
                // objects stay active, and unassigned parts are skipped. Only PanelParent is
                // actually deactivated; Panel and Type are not touched here.
                if (_normal != null)
                {
                    _normal.transform.localScale = value ? Vector3.zero : Vector3.one;
                }
                if (_choose != null)
                {
                    _choose.transform.localScale = value ? Vector3.one : Vector3.zero;
                }
                if (_label != null)
                {
                    _label.color = value ? _chooseColor : _normalColor;
                }
                if (PanelParent != null)
                {
                    PanelParent.gameObject.SetActive(value);
                }
                // The flag is stored last, and setting the same value again reapplies all visuals.
                _isOn = value;
            }
        }
    }
}
