/*
 * Singleton that starts and stops the Vuforia camera on demand. EnableVuforia asks for camera
 * permission; granting it opens the camera and restarts the VuforiaBehaviour. A refusal shows a
 * popup whose confirm button asks again and whose cancel button reports false. CameraPermission
 * receives true when the camera opens and false on cancel. The started-callback registration is
 * added only before Vuforia has started and removed only after it has, including on destroy.
 */
using System.Collections;
using UnityEngine;
using Vuforia;

namespace FensaBex.Common
{
	/// <summary>
	/// 厄微尔杜
	/// 为了不使用场景来调参数而把一些参数放在程序中来调整
	/// </summary>
	public class VuforiaInit : MonoBehaviour
	{
		public static VuforiaInit Instance
		{
			get;
			private set;
		}
		/// <summary>
		/// VUF授权
		/// </summary>
		public System.Action<bool> CameraPermission;

		private void Awake()
		{
			Instance = this;
		}

		private void OnDestroy()
		{
			UnRegisterVuforia();
		}
		public void RegisterVuforia()
		{
			if (!VuforiaARController.Instance.HasStarted)
			{
				VuforiaARController.Instance.RegisterVuforiaStartedCallback(VuforiaStarted);
			}
		}
		public void UnRegisterVuforia()
		{
			if (VuforiaARController.Instance.HasStarted)
			{
				VuforiaARController.Instance.UnregisterVuforiaStartedCallback(VuforiaStarted);
			}
		}
		/// <summary>
		/// 开启厄微尔杜
		/// </summary>
		public void EnableVuforia()
		{
			StartCoroutine(OpenCamera());
		}
		/// <summary>
		/// 关闭厄微尔杜
		/// </summary>
		public void DisableVuforia()
		{
			// Does nothing if Vuforia has not started; otherwise it closes the camera device and
			// disables the behaviour, which OpenVuforia enables again.
			if (VuforiaARController.Instance.HasStarted)
			{
				CameraDeviceHelper.Instance.CloseCameraDevice();
				var VuforiaController = FindObjectOfType<VuforiaBehaviour>();
				if (VuforiaController != null)
				{
					VuforiaController.enabled = false;
				}
			}
		}
		/// <summary>
		/// Vuforia启动完毕
		/// </summary>
		private void VuforiaStarted()
		{
		}
		/// <summary>
		/// 开启相机
		/// </summary>
		/// <returns></returns>
		private IEnumerator OpenCamera()
		{
			// The coroutine waits on the permission check and acts inside its result callback.
			yield return PermissionPlugin.Check(PermissionType.Camera, result =>// 申请相机权限
			{
				if (result)
				{
					OpenVuforia(result);
				}
				else
				{
					TipManager.Instance.ShowNewPop1("AR功能需要开启相机用于识别物体，是否允许此App使用你的相机？取消将退出AR功能！",GeneralText.PopTitle1, "确定", "取消", () =>
					{
						// Confirm restarts the whole request, so the user can be asked repeatedly
						// until they grant access or cancel.
						StartCoroutine(OpenCamera());
					}, () =>
					{
						CloseVuforia();
					});
				}
			});
		}
		/// <summary>
		/// 打开Vuforia包
		/// </summary>
		/// <param name="result"></param>
		private void OpenVuforia(bool result)
		{
			if (CameraPermission != null)
			{
				// Listeners hear true before the camera device is opened.
				CameraPermission(true);
			}
			if (!VuforiaARController.Instance.HasStarted)
			{
				VuforiaARController.Instance.RegisterVuforiaStartedCallback(VuforiaStarted);
			}
			CameraDeviceHelper.Instance.OpenCameraDevice();
			var VuforiaController = FindObjectOfType<VuforiaBehaviour>();
			if (VuforiaController != null)
			{
				Debugger.Log(string.Format("授权权限{0}", result));
				// Turning the component off and then on runs its OnDisable and OnEnable again, now
				// with the camera open.
				VuforiaController.enabled = false;
				VuforiaController.enabled = true;
			}
			else
			{
				Debugger.Log("找不到vuforiaBehaviour");
			}
		}
		/// <summary>
		/// 关闭相机
		/// </summary>
		private void CloseVuforia()
		{
			if (CameraPermission != null)
			{
				CameraPermission(false);
			}
		}
	}
}
