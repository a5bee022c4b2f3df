using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common {
    /// <summary>
    /// 申请权限并获取结果.
    /// 跨平台不同的实现，有Android，iPhone的.当然也有Editor上的，虽然不会执行，但是可以有，省得出错.
    /// </summary>
    public abstract class PermissionInterface : MonoBehaviour {
        /// <summary>
        /// 检查权限.
        /// <param name="permission">要检查的权限，例如PermissionType.Camera</param>
        /// <param name="onResult">检查的结果，以true或false写入.</param>
        /// </summary>
        public abstract IEnumerator Check(PermissionType permission, Action<bool> onResult);

        /// <summary>
        /// 请求权限.
        ///  <param name="permission">要检查的权限，例如PermissionType.Camera</param>
        /// <param name="onResult">请求的结果，以true或false写入.</param>
        /// </summary>
        public abstract IEnumerator Request(PermissionType permission, Action<bool> onResult);
        
        /// <summary>
        /// 打开权限页.
        /// 原生没有办法直接设置权限，系统提供了可以让APP跳转到设置页的Api
        ///  <param name="permission">要跳转的权限为哪一个</param>
        /// </summary>
        public abstract void Open(PermissionType permission);

        /// <summary>
        /// java层返回调用结果的函数.
        /// 利用SDK中的事件启示请求结果，将结果利用Unitysendmessage给unity层.
        /// </summary>
        public abstract void AndroidRequestPermissionsResult(int requestCode, string[] permissions, int[] grantResults);

    }
}
