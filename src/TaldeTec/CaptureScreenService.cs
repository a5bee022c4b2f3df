/*
 * Captures screen regions into Texture2D objects and, in two of the flows, saves them as PNG
 * files. Each capture runs as a coroutine that first waits for the end of the frame. Callers reach
 * the service through the static Instance, which is set in Setup. Results come back through the
 * optional finish callback, which receives the texture and, where a file is written, its path.
 */
using System.Collections;
using static FensaBex.Common.Delegates;
using UnityEngine;
using FensaBex.Common;

namespace TaldeTec
{
    public class CaptureScreenService : CaptureScreenServiceBase
    {
        public static CaptureScreenService Instance { get; private set; }

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        /// <summary>
        /// 截屏方法
        /// </summary>
        /// <param name="finish"></param>
        public void SetScreenShotMultiCamera(Rect rect, NotifierTexture2D finish = null)
        { 
            StartCoroutine(ScreenShotMultiCamera(rect, finish));
        }

        IEnumerator ScreenShotMultiCamera(Rect rect, NotifierTexture2D finish = null)
        {
            // Waiting until the frame has finished rendering lets ReadPixels copy the completed
            // image.
            yield return new WaitForEndOfFrame();

            var uiC = CameraHelper.Instance.UiCamera;
            var arC = CameraHelper.Instance.ArCamera;
            var rt = new RenderTexture(Screen.width, Screen.height, 0);
            
            // The AR camera renders first and the UI camera second into the same render texture,
            // so the UI is drawn over the AR image.
            arC.targetTexture = rt;
            arC.Render();
            uiC.targetTexture = rt;
            uiC.Render();
            
            RenderTexture.active = rt;
            var t2d = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
            // ReadPixels copies from the active render texture, so rect is in that texture's pixel
            // coordinates; the texture's width and height are truncated to whole pixels.
            t2d.ReadPixels(rect, 0, 0);
            t2d.Apply();
            
            // Clearing the targets sends both cameras back to the screen. Destroying the temporary
            // render texture keeps a new one from piling up on each capture.
            uiC.targetTexture = null;
            arC.targetTexture = null;
            RenderTexture.active = null;
            Destroy(rt);

            finish?.Invoke(t2d);
        }

        public void SetScreenShot(Rect rect, NotifierStrTexture2D finish = null)
        {
            StartCoroutine(ScreenShot(rect, finish));
        }

        /// <summary>
        /// 截屏方法
        /// </summary>
        /// <param name="finish"></param>
        public System.Collections.IEnumerator ScreenShot(Rect rect, NotifierStrTexture2D finish = null)
        {
            yield return new WaitForEndOfFrame();

            float multiplyNum = ScreenManager.multiplyNum;

            // The rect is scaled by ScreenManager.multiplyNum before reading. For example, a 100
            // by 50 rect at (10, 20) with a factor of 2 reads a 200 by 100 block starting at (20,
            // 40).
            Texture2D t2d = new Texture2D((int)(rect.width * multiplyNum), (int)(rect.height * multiplyNum), TextureFormat.ARGB32, true);
            t2d.ReadPixels(new Rect(rect.x * multiplyNum, rect.y * multiplyNum, t2d.width, t2d.height), 0, 0);
            t2d.Apply();

            byte[] byt = t2d.EncodeToPNG();
            // Every capture writes to the same file name, so each one replaces the previous
            // screenshot.
            string path = UnityUtils.PathForFile("ScreenShot.png");
            System.IO.File.WriteAllBytes(path, byt);

            finish?.Invoke(path, t2d);
        }
        
        public void SharePicture(Texture2D texture, NotifierStrTexture2D finish = null)
        {
	        StartCoroutine(FileSharePicture(texture, finish));
        }

        public System.Collections.IEnumerator FileSharePicture(Texture2D texture, NotifierStrTexture2D finish = null)
        {
            yield return new WaitForEndOfFrame();

            var pngData = texture.EncodeToPNG();

            string path =UnityUtils.PathForFile("ActivityShare.png") ;

            if (System.IO.File.Exists(path))
                System.IO.File.Delete(path);

            System.IO.File.WriteAllBytes(path, pngData);

            finish?.Invoke(path, texture);
        }
    

        //time
        public string GetCurTime()
        {
            // Joins the local year, month, day, hour, minute and second as plain decimal numbers
            // with no separators.
            return System.DateTime.Now.Year.ToString() +
                   System.DateTime.Now.Month.ToString() +
                   System.DateTime.Now.Day.ToString() +
                   System.DateTime.Now.Hour.ToString() +
                   System.DateTime.Now.Minute.ToString() +
                   System.DateTime.Now.Second.ToString();
        }
          
    }
}
