/*
 * Lets a user pick an avatar at first login. The icon list is fetched and handed to the CheckBox
 * before the base OnInitDataStart runs. A selection is kept as a one-based index, and the button
 * sends that index as the icon id. On success the user data is fetched again, RefreshUserIconEvent
 * is published and the panel closes; on failure a toast is shown.
 */
using FensaBex.Common;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class FirstLoginSetHeader : BaseGui
    {
        private int index;
        private CheckBox heads;
        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            heads = refs["Heads"].GetComponent<CheckBox>();
            heads.OnSelectIndex += OnSelectIndex;
            // CheckBox indexes are zero-based but icon ids start at 1, so a default of 0 sends
            // "1".
            index = heads.DefaultIndex+1;

            EventTriggerListener.Get(refs["Btn"].gameObject).OnClick += OnClick;
        }

        public async override void OnInitDataStart()
        {
            await GetIconList();
            base.OnInitDataStart();
        }

        private async Task GetIconList()
        {
            var data = await UserInfoService.Instance.GetUserIcons();
            var dic = data.result;
            await heads.SetIcons(dic);
        }

        private void OnSelectIndex(int obj)
        {
            index = obj+1;
        }

        private async void OnClick(GameObject obj)
        {
            var icon = index.ToString();
            var isOk = await UserInfoService.Instance.SetUserInfoHeadImg(icon);
            if (isOk)
            {
                // This is awaited before publishing, so listeners of the refresh event run after
                // the new user data has come back.
                await UserInfoService.Instance.GetUserData();

                Publish(new RefreshUserIconEvent());
                GuiManager.Instance.Close(this);
            }
            else
            {
                TipManager.Instance.Toast("修改头像未成功");
            }
        }

        private void CloseOnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        public override void SetArgs()
        {
            base.SetArgs();
        }

        public override void Open()
        {
            base.Open();
        }

        public override void OnDisappearStart()
        {
            base.OnDisappearStart();
        }

        /// <summary>
        /// Closing this panel also closes the panel registered as "FirstLoginSetting".
        /// </summary>
        public override void Close()
        {
            base.Close();
            GuiManager.Instance.Close("FirstLoginSetting");
        }
    }
}
