/*
 * Holds the current user's profile and calls the user endpoints through the injected RestService.
 * GetUserData is where this class fills mUserInfo. The nickname check, the avatar check, GetUserId
 * and GetHeadImg all read that cached copy, so they reflect the last successful fetch. Setup
 * publishes the instance in the static Instance field.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using System.Collections.Generic;
using System;
using FensaBex.Common;
using System.Threading.Tasks;

namespace TaldeTec
{
  public class UserInfoService : SystemService
  {
    /// <summary>
    /// Null until Setup runs; a later Setup replaces it.
    /// </summary>
    public static UserInfoService Instance;
    /// <summary>
    /// The avatar diameter in pixels. Halved with a float divide, it gives a crop radius of 81.5,
    /// where integer division would give 81.
    /// </summary>
    private int headiconWidth = 163;
    public UserDataDto mUserInfo;
    public Texture2D CachedHeadImage;

    [Inject]
    public RestService RestService { get; set; }

    public override void Setup()
    {
      base.Setup();
      Instance = this;
    }

    // 获取头像列表
    public async Task<UserIconListDto> GetUserIcons()
    {
      var res = await RestService.HttpGet<UserIconListDto>("/user/headimgs");
      if (res.status)
      {
        return res.data;
      }
      return null;
    }

    // 从服务端获取数据
    public async Task<UserDataDto> GetUserData()
    {
      var res = await RestService.HttpGet<UserDataDto>("/user/info");
      if (res != null && res.status)
      {
        // A failed call leaves the previous mUserInfo in place.
        mUserInfo = res.data;
        return res.data;
      }
      return null;
    }

    // 设置个性签名
    public async Task<bool> SetUserInfoSignature(string signature)
    {
      Dictionary<string, string> parameter = new Dictionary<string, string>();
      parameter.Add("signature", signature);
      var res = await RestService.HttpGet<object>("/user/set-signature", parameter);
      return res != null && res.status;
    }

    /// <summary>
    /// 上传昵称到服务端
    /// </summary>
    /// <param name="nickName">昵称</param>
    public async Task<RestResult<object>> SetUserInfoNickname(string nickName)
    {
      Dictionary<string, string> parameter = new Dictionary<string, string>();
      parameter.Add("nickname", nickName);
      var res = await RestService.HttpGet<object>("/user/set-nickname", parameter);
      // Returns the whole RestResult rather than a bool, so the caller can inspect the response
      // itself, even a null one.
      return res;
    }

    // 设置头像
    public async Task<bool> SetUserInfoHeadImg(string headimg)
    {
      Dictionary<string, string> parameter = new Dictionary<string, string>();
      parameter.Add("headimg", headimg);
      var res = await RestService.HttpGet<object>("/user/set-headimg", parameter);
      return res != null && res.status;
    }

    /// <summary>
    /// 判断是否修改过昵称
    /// </summary>
    public bool GetIsChangedNickname()
    {
      // With no cached profile, or an is_change_nickname of 0 or below, the result is false; a
      // value of 1 or more gives true.
      if (mUserInfo == null || mUserInfo.is_change_nickname < 1)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// 判断是否设置过自己的头像
    /// </summary>
    public bool HadHeadImg()
    {
      if (mUserInfo == null || string.IsNullOrEmpty(mUserInfo.headimg))
      {
        return false;
      }
      return true;
    }

    public async Task<int> GetUserId()
    {
      if(mUserInfo != null)
      {
        return mUserInfo.id;
      }

      var uinfo =  await GetUserData();
      // If the fetch fails, the result is 0, the default int.
      return uinfo != null ? uinfo.id : default(int);
    }

    /// <summary>
    /// 获取头像并裁剪为圆形
    /// </summary>
    /// <param name="headImgUrl">null则取自己的</param>
    /// <returns></returns>
    public async Task<Texture2D> GetHeadImg(string headImgUrl = null)
    {
      // The user's own avatar URL is used only when no URL is given and the profile has one;
      // otherwise a null URL goes to the loader unchanged.
      if (headImgUrl == null && HadHeadImg())
      {
        headImgUrl = mUserInfo.headimg;
      }
      Texture2D tex = await AssetCacheService.Instance.LoadTexture2DFromServer(headImgUrl);
      // Only the user's own avatar updates CachedHeadImage; images from other URLs are cropped and
      // returned without being stored.
      if (mUserInfo != null && headImgUrl == mUserInfo.headimg)
      {
        CachedHeadImage = UnityUtils.CutCircle(tex, headiconWidth / 2f);
        return CachedHeadImage;
      }
      return UnityUtils.CutCircle(tex, headiconWidth / 2f);
    }
  }
}
