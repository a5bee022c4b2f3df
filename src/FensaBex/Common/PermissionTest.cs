/*
 * Shows a full-screen log text area. On start it waits for a permission check coroutine, then
 * appends one line, and when the check did not succeed it opens the permission settings page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


namespace FensaBex.Common
{
    public class PermissionTest : MonoBehaviour
    {
        private string _log;

        private void OnGUI () {
            GUI.TextArea (new Rect (0, 0, Screen.width, Screen.height), _log);
        }

        IEnumerator Start () {
            bool isSuccess = false;

            // isSuccess stays false unless the callback runs and writes true into it.
            yield return PermissionPlugin.Check (PermissionType.Location, (result) => isSuccess = result);

            //如果已经权限就开启，反之则弹窗提示
            if (isSuccess) {
                _log += "Use of the camera is permitted.\n";
            } else {
                _log += "Open permission dialog\n";
                PermissionPlugin.Open (PermissionType.Camera);
            }
        }
    }
}
