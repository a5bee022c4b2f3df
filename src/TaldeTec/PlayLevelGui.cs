/*
 * Shows the player's level ladder. LevelItems are named once from all level names, then enabled
 * and coloured according to which levels the user holds. OnInitDataStart loads the names, then the
 * user's levels, and only then calls the base. Tapping a level opens a detail frame, and levels
 * beyond the first show a share button that opens LecelShareView. The detail frame and the share
 * view are shown and hidden by scale, and leaving the GUI resets every cell to the grey,
 * unclickable state.
 */
using FensaBex.Common;
using FensaBex.UFrameComponent;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class PlayLevelGui : BaseGui
    {
        public Color Green;
        public Color Gray;
        /// <summary>
        /// Assigned in the inspector, and indexed in parallel with the level lists returned by
        /// GradeService.
        /// </summary>
        public LevelItem[] LevelItems;

        private GameObject _frameView;
        private PlayLevelFrame _levelFrame;

        private PlayLevelDto _curPlayLevelDto;

        private GameObject _shareBtn;
        private LecelShareView _lecelShareView;

        /// <summary>
        /// Set before the await, so a second call during the fetch skips it. It is set even if the
        /// fetch returns null, so names are never fetched again.
        /// </summary>
        private bool _isGetName;

        public override void Init()
        {
            base.Init();

            GameObjectRef refs = GetComponent<GameObjectRef>();
            _frameView = refs["FrameView"];
            _shareBtn = refs["Share"];

            _levelFrame = _frameView.GetComponent<PlayLevelFrame>();
            _lecelShareView = refs["ShareView"].GetComponent<LecelShareView>();

            _shareBtn.SetActive(false);

            EventTriggerListener.Get(refs["CloseFrame"]).OnClick +=
                (obj) =>
                {
                    AudioManager.Instance.PlayAudio("click");
                    _frameView.transform.localScale = Vector3.zero;
                };
            EventTriggerListener.Get(refs["CloseShareView"]).OnClick += async (obj) =>
             {
                 AudioManager.Instance.PlayAudio("click");
                 // Levels are reloaded before the share view hides, so the ladder reflects
                 // anything that changed meanwhile.
                 await GetUserLevel();
                 _lecelShareView.Hide();

             };
            EventTriggerListener.Get(_shareBtn).OnClick += Share_OnClick;

            _levelFrame.Init();
            _lecelShareView.Init();

            OpenUiGameobject(refs);
            InitLevelClick();
        }
        private async void OpenUiGameobject(GameObjectRef refs)
        {
            GuiHeader guiHeader =
                 await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform, true, true);

            guiHeader.Init(this, "我的等级", GuiHeader.BackType.Normal);
        }
        private void InitLevelClick()
        {
            foreach (LevelItem item in LevelItems)
                item.Click += ClickLevel;
        }
        private async void ClickLevel(PlayLevelDto dto)
        {
            // Acts only while the frame is hidden, so a tap cannot reload the frame while it is
            // already open.
            if (_frameView.transform.localScale == Vector3.zero)
            {
                AudioManager.Instance.PlayAudio("click");
                await _levelFrame.SetData(dto);
                _frameView.transform.localScale = Vector3.one;
            }
        }

        public override void OnDisappearStart()
        {
            base.OnDisappearStart();
            ResetLevels();
        }
        public override async void OnInitDataStart()
        {
            await AllLevelNames();
            await GetUserLevel();

            base.OnInitDataStart();
        }
        private async Task AllLevelNames()
        {
            if (!_isGetName)
            {
                _isGetName = true;
                List<LevelNameDto> dtos = await GradeService.Instance.GetAllLevelNames();
                if (dtos == null)
                    return;

                // Loops over LevelItems, not dtos, so the name list must hold at least as many
                // entries as there are cells. SetName is not awaited, so icons can finish loading
                // after this method returns.
                for (int i = 0; i < LevelItems.Length; i++)
                {
                    LevelItems[i].SetName(dtos[i]);
                }
                ResetLevels();
            }
        }
        private async Task GetUserLevel()
        {
            List<PlayLevelDto> dtos = await GradeService.Instance.GetUserLevelDatas();
            if (dtos == null)
                return;
            RefreshLevel(dtos);
        }

        //刷新等级
        private int curLevelIndex;
        /// <summary>
        /// Marks every gained level, then also enables the next one. For example, with six levels
        /// and the first three gained, curLevelIndex becomes 2, then 3, and level 3 becomes the
        /// current level. With none gained, it goes from -1 to 0. With all gained, it stays at 5.
        /// Cells that are not gained are not reset here.
        /// </summary>
        private void RefreshLevel(List<PlayLevelDto> dtos)
        {
            if (dtos == null)
                return;

            curLevelIndex = -1;
            for (int i = 0; i < dtos.Count; i++)
            {
                LevelItems[i].SetData(dtos[i]);
                if (dtos[i].is_get)
                {
                    curLevelIndex = i;
                    LevelItems[i].SetAction(true, Green);
                }
            }
            if (curLevelIndex < dtos.Count - 1)
            {
                curLevelIndex++;
                LevelItems[curLevelIndex].SetAction(true, Green);
            }

            GetCurPlayLevel(dtos[curLevelIndex]);
        }
        private void ResetLevels()
        {
            if (LevelItems == null)
                return;
            foreach (LevelItem item in LevelItems)
                item.SetAction(false, Gray, false);
        }

        private async void GetCurPlayLevel(PlayLevelDto dtos)
        {

            // The first level gets no share button and no cached level.
            if (dtos.order == 1)
            {
                _curPlayLevelDto = null;
                _shareBtn.SetActive(false);
            }
            else
            {
                _curPlayLevelDto = dtos;
                _shareBtn.SetActive(true);
                // Async void, so the share view's data may still be loading when the button
                // becomes visible.
                await _lecelShareView.InitView();
            }
        }

        private async void Share_OnClick(GameObject obj)
        {
            if (_curPlayLevelDto == null)
                return;

            AudioManager.Instance.PlayAudio("click");
            await _lecelShareView.ShowShare(_curPlayLevelDto);
        }
    }
}
