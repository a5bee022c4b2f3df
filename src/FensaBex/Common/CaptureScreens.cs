/*
 * Captures pixels into textures and saves them in three ways: CaptureScreenUi reads from whatever
 * render target is active, CaptureCamera renders one camera into a temporary RenderTexture and
 * reads from that, and CaptureScreenUiFile sets a flag that the next OnPostRender of this
 * component consumes to write a PNG file. The optional frame overlay is a shared static
 * ScreenShotCanvas. InitSreenShotCanvas must create it before CaptureCamera can show it, and
 * ReleaseScreenShotFrame destroys it. SavePng hands encoded PNG bytes to NativeGallery.
 */
using System.IO;
using UnityEngine;

namespace FensaBex.Common
{
    public class CaptureScreens : MonoBehaviour
    {
        private const string AlbumName = "ARPhoto";
        private const string FilenameFormatted = "ScreenShot{0}.png";

        private Rect _rect;

        private bool _isScreenShot;

        /// <summary>
        /// Static so the static capture methods can reach it; while it is null, the frame steps in
        /// CaptureCamera do nothing because of the null-conditional calls.
        /// </summary>
        private static ScreenShotCanvas _screenShotCanvas;
        
        public static CaptureScreens Instance { get; private set; }

        private void Awake()
        {
            Init();
        }

        public void Init()
        {
            Instance = this;
        }

        public static async void InitSreenShotCanvas()
        {
            _screenShotCanvas =
                await GuiManager.Instance.CreateUIGameObject<ScreenShotCanvas>(GameObject.Find("_MainRoot").transform, false,true);
            _screenShotCanvas.Close();
            _screenShotCanvas.Init();
        }

        public static Texture2D CaptureScreenUi(Rect rect)
        {
            var tex = new Texture2D((int) rect.width, (int) rect.height, TextureFormat.RGB24, false);
            // ReadPixels copies from the currently active render target, so the result depends on
            // what is active when this is called.
            tex.ReadPixels(rect, 0, 0);
            tex.Apply();
            return tex;
        }

        public static Texture2D CaptureCamera(Camera cam, Rect rect, Vector2 size, bool isUseFrame = false)
        {
            if (isUseFrame)
            {
                _screenShotCanvas?.Open();
                _screenShotCanvas?.SetCamera(cam);   
            }
            // The frame is opened and bound to the camera before Render, so it appears in the
            // capture. rect is read from a texture of the given size and must fit inside it; for
            // example, size 1080x1920 with rect (0,0,1080,1920) returns the whole render.
            RenderTexture rt = new RenderTexture((int) size.x, (int) size.y, 0);
            cam.targetTexture = rt;
            cam.Render();
            RenderTexture.active = rt;
            var tex = new Texture2D((int) rect.width, (int) rect.height, TextureFormat.RGB24, false);
            tex.ReadPixels(rect, 0, 0);
            tex.Apply();
            // Both targets are reset before the temporary texture is destroyed, so rendering and
            // later reads go back to the screen.
            cam.targetTexture = null;
            RenderTexture.active = null;
            Destroy(rt);
            if (isUseFrame)
            {
                _screenShotCanvas?.Close();
            }
            return tex;
        }

        public static void SavePng(Texture2D texture)
        {
            NativeGallery.SaveImageToGallery(texture.EncodeToPNG(), AlbumName, FilenameFormatted,
                (error) => { Debugger.Log(error); });
        }

        public void CaptureScreenUiFile(Rect rect)
        {
            _rect = rect;
            _isScreenShot = true;
        }

        private void OnPostRender()
        {
            if (_isScreenShot)
            {
                // The flag is cleared first so each request writes one file; every write replaces
                // ScreenShot.png in persistentDataPath.
                _isScreenShot = false;
                var tex = new Texture2D((int) _rect.width, (int) _rect.height, TextureFormat.RGB24, false);
                tex.ReadPixels(_rect, 0, 0);
                tex.Apply();
                byte[] btyeArray = tex.EncodeToPNG();
                File.WriteAllBytes(Application.persistentDataPath + "/" + "ScreenShot.png", btyeArray);
            }
        }

        public static void ReleaseScreenShotFrame()
        {
            if (_screenShotCanvas != null)
            {
                Destroy(_screenShotCanvas.gameObject);
                _screenShotCanvas = null;
            }
        }
    }
}
