/*
 * Nickname controller that sets a view model's Nickname from the user data service when a user is
 * logged in, and to a fixed placeholder text otherwise.
 */
using System;
using UnityEngine;

namespace TaldeTec
{
    public class UserNicknameController : UserNicknameControllerBase
    {
        [uFrame.IOC.Inject]
        public UserInfoService UserInfoService;

        
        [uFrame.IOC.Inject]
        public UserService UserService;

        public override void InitializeUserNickname(UserNicknameViewModel viewModel)
        {
            base.InitializeUserNickname(viewModel);
        }

        public override async void GetNickname(UserNicknameViewModel viewModel)
        {
            base.GetNickname(viewModel);
            // The login check is synchronous; only the data fetch that follows it is awaited.
            bool isLogin = UserService.IsLogin();
            if (isLogin) {
                UserDataDto userDataDto = await UserInfoService.GetUserData();
                // A null result leaves the current Nickname unchanged.
                if (userDataDto != null) {
                    viewModel.Nickname = userDataDto.nickname;
                }
            }
            else {
                viewModel.Nickname = "未登录";
            }
        }
    }
}
