/*
 * Button entry carrying an index, a place type, a label and two images. Its on state is read and
 * written through the ToggleButton on the same object, which is fetched in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
#pragma warning disable 0649
    public class GuideBtnItem : MonoBehaviour
    {
        public int Index;
        public PlaceType Type;
        public Text Name;
        public Image Normal;
        public Image Choose;

        private ToggleButton _toggleBtn;

        public bool IsOn
        {
            get { return _toggleBtn.IsOn; }
            set { _toggleBtn.IsOn = value; }
        }
        private void Awake()
        {
            _toggleBtn = GetComponent<ToggleButton>();
        }
    }
}
