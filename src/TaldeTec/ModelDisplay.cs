/*
 * Lists the animations the model offers and plays one by setting an Animator trigger. Awake builds
 * the list from the name table, picks up the Animator and adds a BoxCollider.
 */
namespace TaldeTec {
    using System.Collections.Generic;
    using UnityEngine;
    using FensaBex.Common;

    public class ModelDisplay : MonoBehaviour {
        [SerializeField]
        private Animator _animator;
        [SerializeField]
        private GameObject[] _injections;
        /// <summary>
        /// Maps each animation to its display name; its keys also form AniList.
        /// </summary>
        private readonly Dictionary<AniNameDefine, string> AniNames = new Dictionary<AniNameDefine, string> { { AniNameDefine.Stand, "站立" }, { AniNameDefine.ScissorsHand, "剪刀手" }, { AniNameDefine.StandAtAttention, "立正" } };

        public bool HasAnimation {
            get {
                return this._animator != null;
            }
        }

        public List<AniNameDefine> AniList { get; private set; }

        private void Awake() {
            this.AniList = new List<AniNameDefine>();
            foreach (var item in this.AniNames) {
                this.AniList.Add(item.Key);
            }
            // Overwrites the serialized reference, so HasAnimation depends on an Animator on this
            // GameObject.
            this._animator = this.GetComponent<Animator>();

            this.gameObject.AddComponent<BoxCollider>().size = new Vector3(10f, 10f, 2f);
        }

        public string GetAniName(AniNameDefine define) {
            // A define missing from AniNames throws KeyNotFoundException.
            return this.AniNames[define];
        }

        public void PlayAni(AniNameDefine aniName) {
            if (this._animator != null) {
                // The trigger name is the enum member's name; without an Animator nothing happens.
                this._animator.SetTrigger(aniName.ToString());
            }
        }

        public void StopAni(AniNameDefine aniName) {
            
        }
    }
}
