/*
 * One entry in the role table. SetData binds a role and the shared model SpriteRenderer, shows the
 * icon greyed out for unowned roles and marks the current choice. Click loads the role's picture
 * into the shared renderer when the role is owned. A static request counter, shared by every item,
 * lets only the latest picture load apply.
 */
namespace TaldeTec {
    using FensaBex.Common;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    public class RoleItem : MonoBehaviour {

        [SerializeField]
        private Image _icon;
        [SerializeField]
        private GameObject _choose;
        [SerializeField]
        private Material _grayMat;
        [SerializeField]
        private GameObject _noGetText;
            private bool _isHave;
            private List<string> _modelPictures;
            private int _curIndex;
            /// <summary>
            /// Shared by all items; each SetModel call takes a new number.
            /// </summary>
            private static int _modelRequest;
        public int ExpolreId;
        private SpriteRenderer _renderer;

        /// <summary>
        /// Ownership, the grey material and the highlight are set only after the icon load has
        /// finished.
        /// </summary>
        public async void SetData(RoleData data,int expolreId, SpriteRenderer renderer) {
            _renderer = renderer;
            _modelPictures = data.Pictures;
            ExpolreId = data.ExploreId;
            Texture2D iconTexture = await AssetCacheService.Instance.LoadTexture2DFromServer(data.ModelIcon);
            _icon.ChangeImageSprite(iconTexture);
            _isHave = data.IsHave;
            _icon.material = data.IsHave ? null: _grayMat;
            _noGetText.SetActive(!data.IsHave);
            Choose(expolreId);
        }

        public void Choose(int expolreId) {
            // The highlight shows only when the given id equals this item's id.
            _choose.SetActive(expolreId == ExpolreId);
        }

        public async void SetModel() {
            int request = ++_modelRequest;
            Texture2D texture = await AssetCacheService.Instance.LoadTexture2DFromServer(this._modelPictures[_curIndex]);
            // A later SetModel on any item bumps the counter, so this older result is dropped; for
            // example, clicking A then B applies only B's picture.
            if (request != _modelRequest) return;
            Rect rect = new Rect(0, 0, texture.width, texture.height);
            Sprite sprite = Sprite.Create(texture, rect, new Vector2(0.5f, 0.5f));
            _renderer.sprite = sprite;
        }

        /// <summary>
        /// Returns ownership so the caller changes the chosen role only for owned items; an unowned
        /// role only shows a toast.
        /// </summary>
        public bool Click(int expolreId) {
            if (_isHave) {
                SetModel();
                Choose(expolreId);
            }
            else {
                TipManager.Instance.Toast("未获得该人物");
            }
            return _isHave;
        }

    }
}
