/*
 * Builds a shareable card showing the user, the current level, a percentile line and figure
 * counts, and hosts the SharePanel that captures it. InitView must complete before sharing: it
 * fills the counts, creates the share panel once, and loads the user's name, the date and the
 * avatar, in that order. ShowShare fills the level fields and then reveals the view. Show and hide
 * are done by setting localScale to one or zero rather than by activating or deactivating the
 * object, so the object stays active while hidden.
 */
using FensaBex.Common;
using System;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace TaldeTec
{
    public class LecelShareView : MonoBehaviour
    {
        /// <summary>
        /// Its size is used to centre the screenshot rectangle and its rect supplies that
        /// rectangle's width and height.
        /// </summary>
        private RectTransform _frameTransform;

        private Image _userIcon;
        private Text _userName;
        private Text _posLevelName;
        private Text _time;

        private Image _levelIcon;
        private Text _levelName;
        private Text _levelGetTime;

        private Text _percentage;
        private Text _buildSum;
        private Text _objectSum;
        private Text _personSum;
        /// <summary>
        /// Rich-text format whose {0} receives the value from Percentage.
        /// </summary>
        private readonly string percentageStr = "您的等级领先于<color=#04FFFC> {0}% </color>的用户";

        private SharePanel _sharePanel;
        private GameObject _button;

        public void Init()
        {
            GameObjectRef refs = GetComponent<GameObjectRef>();
            _frameTransform = refs["Frame"].GetComponent<RectTransform>();

            _userIcon = refs["UserIcon"].GetComponent<Image>();
            _userName = refs["UserName"].GetComponent<Text>();
            _posLevelName = refs["PosLevelName"].GetComponent<Text>();
            _time = refs["Time"].GetComponent<Text>();

            _levelIcon = refs["LevelIcon"].GetComponent<Image>();
            _levelName = refs["LevelName"].GetComponent<Text>();
            _levelGetTime = refs["LevelGetTime"].GetComponent<Text>();

            _percentage = refs["Percentage"].GetComponent<Text>();
            _buildSum = refs["BuildSum"].GetComponent<Text>();
            _objectSum = refs["ObjectSum"].GetComponent<Text>();
            _personSum = refs["PersonSum"].GetComponent<Text>();
            _button = refs["Bottom"];
            // Enabled on every Init, whatever the platform.
            refs["AndroidCode"].SetActive(true);
        }
        public async Task ShowShare(PlayLevelDto dto)
        {
            // Awaited first, so the view becomes visible only after the level icon has loaded.
            await SetData(dto);
    
            this.gameObject.transform.localScale = Vector3.one;
        }
        public async Task InitView()
        {
            // These are awaited one after another, so a failure in an earlier step stops the later
            // ones from running.
            await GetFigureTypeSum();
            await CreateSharePanel();
            await GetUserInfo();
        }
        public void Hide()
        {
            this.gameObject.transform.localScale = Vector3.zero;
        }
        private async Task SetData(PlayLevelDto dto)
        {
            _posLevelName.text = dto.level_name;
            
            Texture2D levelIconTex = await AssetCacheService.Instance.LoadTexture2DFromServer(dto.mine_level_icon);
            _levelIcon.ChangeImageSprite(levelIconTex);

            _levelName.text = dto.level_name;
            _levelGetTime.text = $"({dto.get_time})";

            // For example, order 3 gives a value from 67 to 72.
            _percentage.text = string.Format(percentageStr, Percentage(dto.order));
        }
        private async Task GetUserInfo()
        {
            // When the service returns null, the name text keeps whatever it showed before, while
            // the date and avatar are still set.
            UserDataDto dto =  await UserInfoService.Instance.GetUserData();
            if (dto != null)
            {
                _userName.text = dto.nickname;
            }
            // Uses the device's local date at the moment InitView runs, not the date the level was
            // gained.
            _time.text = $"{DateTime.Now.Month}月{DateTime.Now.Day}日";

            Texture2D icon = await UserInfoService.Instance.GetHeadImg(null);
            _userIcon.ChangeImageSprite(icon);
        }
        private async Task GetFigureTypeSum()
        {
            // On null the three count texts keep their previous values. Type codes map as 0 to
            // buildings, 1 to persons and 2 to objects, and other codes are ignored. If a type
            // appears twice, the later entry wins.
            var dtos = await FigureService.Instance.GetFigureTypeSum();
            if (dtos == null)
                return;

            foreach (var dto in dtos)
            {
                if (dto.type == 0)
                {
                    _buildSum.text = dto.num.ToString();
                }
                else if (dto.type == 2)
                {
                    _objectSum.text = dto.num.ToString();
                }
                else if (dto.type == 1)
                {
                    _personSum.text = dto.num.ToString();
                }
            }
        }
        /// <summary>
        /// Combines a fixed base for orders 1 to 6 with a random 0 to 5, because Random.Range with
        /// int arguments excludes the upper bound. Order 6 therefore gives 94 to 99, and any other
        /// order gives only 0 to 5.
        /// </summary>
        private int Percentage(int n)
        {
            int result = 0;
            switch (n)
            {
                case 1:
                    result = 51;
                    break;
                case 2:
                    result = 59;
                    break;
                case 3:
                    result = 67;
                    break;
                case 4:
                    result = 76;
                    break;
                case 5:
                    result = 85;
                    break;
                case 6:
                    result = 94;
                    break;
            }

            int randomIndex = Random.Range(0, 6);
            result += randomIndex;

            return result;
        }
        private async Task CreateSharePanel()
        {
            // Created only on the first call, so a second InitView neither duplicates the panel
            // nor recomputes ShotRect.
            if (_sharePanel == null)
            {
                _sharePanel =
                    await GuiManager.Instance.CreateUIGameObject<SharePanel>(_button.transform, true, true);

                _sharePanel.HasReward = false;

                _sharePanel.OnShare = async () =>
                {

                    // The pre-share hook always approves the share.
                    return true;
                };
                _sharePanel.ShareCallback = async () =>
                {
                    // The toast shows the returned bool appended to the text.
                    bool data = await ActivityShareService.Instance.GetCompleteShare(ShareType.Figure);
                    TipManager.Instance.Toast("分享成功！" + data);

                };
                _sharePanel.ShareFailCallback = () =>
                {
                    TipManager.Instance.Toast("分享失败！");
                };
                _sharePanel.BackAcion = () =>
                {
                    // Backing out of the share panel hides this card through the same
                    // scale-to-zero path as Hide.
                    this.Hide();
                };

                _sharePanel.HasWeiBo = false;

                // Each margin is half the leftover canvas space around the frame, which places the
                // frame in the centre. With a canvas 1080 wide and a frame 900 wide, the
                // horizontal margin is 90. The vertical margin gets an extra 95, and both margins
                // are then shifted by half the difference of opposite safe-area insets.
                float firstShareMagin = (ScreenManager.MainCanvasSize.x - _frameTransform.sizeDelta.x) * 0.5f;
                float tempMagin = (ScreenManager.MainCanvasSize.y - _frameTransform.sizeDelta.y) * 0.5f + 95;

                //安全区处理
                firstShareMagin -= (SafeAreaPanel.RightMagin - SafeAreaPanel.LeftMagin) * 0.5f;
                tempMagin -= (SafeAreaPanel.TopMagin - SafeAreaPanel.BottomMagin) * 0.5f;
                // The margins are rounded up to whole units, while the width and height are taken
                // from the frame's rect unrounded.
                _sharePanel.ShotRect = new Rect(
                    Mathf.CeilToInt(firstShareMagin),
                    Mathf.CeilToInt(tempMagin),
                    _frameTransform.rect.width,
                    _frameTransform.rect.height);
            }
        }
    }
}
