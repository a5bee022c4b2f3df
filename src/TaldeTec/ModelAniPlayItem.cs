/*
 * A selectable animation entry whose highlight is shown or hidden by scaling its background.
 */
namespace TaldeTec {
    using UnityEngine;
    using UnityEngine.UI;

    public class ModelAniPlayItem : MonoBehaviour {
        [HideInInspector]
        public int Index;
        [HideInInspector]
        public AniNameDefine AniDefine;
        [SerializeField]
        private Image _aniIcon;
        [SerializeField]
        private GameObject _chooseBg;

        public Image AniIcon {
            get {
                return this._aniIcon;
            }
        }

        public void SetChoose(bool isChoose) {
            // Scale one shows the highlight, and scale zero hides it while the object stays
            // active.
            this._chooseBg.transform.localScale = isChoose ? Vector3.one : Vector3.zero;
        }
    }
}
