/*
 * Drives one level cell: it shows the level's name and icon, keeps that level's data, switches
 * between owned and not-owned visuals, and reports taps through Click only while clicking is
 * enabled.
 */
using FensaBex.Common;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class LevelItem : MonoBehaviour
    {
        /// <summary>
        /// Receives whatever SetData last stored, which is null until SetData has been called.
        /// </summary>
        public Action<PlayLevelDto> Click;
        public Material Gray;

        private Image _icon;
        private Image _nameImage;
        private Text _nameText;

        private GameObject _nameHaveBg;
        private GameObject _nameNotHaveBg;

        private GameObject _haveObj;
        private GameObject _notHaveObj;

        private PlayLevelDto _levelDto;
        /// <summary>
        /// False by default, so taps are ignored until SetAction enables them.
        /// </summary>
        private bool _isClick;

        public void Awake()
        {
            GameObjectRef refs = GetComponent<GameObjectRef>();
            _icon = refs["Icon"].GetComponent<Image>();
            _nameImage = refs["NameImage"].GetComponent<Image>();
            _nameText = refs["NameText"].GetComponent<Text>();

            _nameHaveBg = refs["NameImageBG"];
            _nameNotHaveBg = refs["NameNotHaveBG"];

            _haveObj = refs["Have"];
            _notHaveObj = refs["NotHave"];


            EventTriggerListener.Get(gameObject).OnClick +=
            (obj) =>
             {
                 if (_isClick)
                     Click?.Invoke(_levelDto);
             };
        }

        public void SetData(PlayLevelDto dto)
        {
            _levelDto = dto;
        }

        /// <summary>
        /// Async void: the name appears at once, while the icon changes only after its download
        /// finishes. SetNativeSize then resizes the image to the texture's size.
        /// </summary>
        public async void SetName(LevelNameDto dto)
        {
            _nameText.text = dto.level_name;

            Texture2D iconTex = await AssetCacheService.Instance.LoadTexture2DFromServer(dto.level_icon);
            _icon.ChangeImageSprite(iconTex);
            _icon.SetNativeSize();
        }

        /// <summary>
        /// isGet switches the owned and not-owned object pairs in opposite directions. The Gray
        /// material greys out the icon, and null restores the image's default material.
        /// </summary>
        public void SetAction(bool isGet, Color color, bool isClick = true)
        {
            _haveObj.SetActive(isGet);
            _notHaveObj.SetActive(!isGet);

            _nameHaveBg.SetActive(isGet);
            _nameNotHaveBg.SetActive(!isGet);

            _icon.material = isGet ? null : Gray;

            _isClick = isClick;
        }
    }
}
