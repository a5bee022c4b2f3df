/*
 * Static helpers for Unity scenes: they swap sprites and colours, build storage paths for each
 * platform, reparent or relayer transforms, parse "x,y[,z]" strings and edit textures pixel by
 * pixel. Other helpers turn an AR object toward the Vuforia camera, test whether a screen point
 * hits UI, locate a character inside a Text, validate an 18-character identity number and fit
 * images to a display size. Utils adds a list formatter, byte-array-to-texture loading with one
 * path wrapped as a UniRx observable, and a transform helper that parks objects off screen by a
 * fixed offset. The methods share no state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Vuforia;

namespace FensaBex.Common
{
	public static class UnityUtils
	{
		/// <summary>
    /// 改变Image图片
    /// </summary>
    public static void ChangeImageSprite(this Image image, Texture2D texture)
    {
        if (image == null || texture == null)
            return;
        // Keeps the current sprite's pivot, which is in pixels. With no sprite the null propagates
        // and GetValueOrDefault gives (0,0). Setting overrideSprite leaves the sprite field itself
        // untouched.
        var pivot = image.sprite?.pivot;
        image.overrideSprite = Sprite.Create(texture,
            new Rect(Vector2.zero, new Vector2(texture.width, texture.height)),
            pivot.GetValueOrDefault());
    }
    /// <summary>
    /// 改变文本显示的颜色
    /// </summary>
    public static void ChangeTextColor(this Text text, byte r, byte g, byte b, byte a)
    {
        if (text != null)
        {
            text.color = new Color32(r, g, b, a); ;
        }
    }
    /// <summary>
    /// 获取streamingAssetsPath文件路径
    /// </summary>
    public static string GetStreamingAssetsPath()
    {
        return Application.streamingAssetsPath;
    }
    /// <summary>
    /// for use with www class for data that will be decompressed by caching kernel use GetStreamingPath()
    /// </summary>
    public static string GetStreamingPath()
    {
        // Builds a jar:file URL that points at the assets folder inside the archive at
        // Application.dataPath. Both URL helpers end in a slash, so a file name can be appended
        // directly.
        return "jar:file://" + Application.dataPath + "!/assets/";
    }
    /// <summary>
    /// for use with www class for  static data  data that will NOT be decompressed by caching kernel , user GetPersistentPath_for_www()
    /// </summary>
    public static string GetPersistentPath_for_www()
    {
        return "file://" + Application.persistentDataPath + "/";
    }
    /// <summary>
    /// for use with System.IO class data that will NOT be decompressed by caching kernel , user GetPersistentPath()
    /// </summary>
    public static string GetPersistentPath()
    {
        return Application.persistentDataPath + "/";
    }
    /// <summary>
    /// Returns platform specific path for streaming assets.
    /// </summary>
    public static string PathForFile(string filename)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // On iOS the path is cut twice: the last five characters of persistentDataPath are
            // dropped, then everything from the last slash on. Documents is then added under what
            // remains.
            string path = Application.persistentDataPath.Substring(0, Application.persistentDataPath.Length - 5);
            path = path.Substring(0, path.LastIndexOf('/'));
            return Path.Combine(Path.Combine(path, "Documents"), filename);
        }
        // On the other platforms only the last path segment is removed, so the file sits beside
        // the persistent-data folder on Android, or beside the data folder elsewhere.
        if (Application.platform == RuntimePlatform.Android)
        {
            string path = Application.persistentDataPath;
            path = path.Substring(0, path.LastIndexOf('/'));
            return Path.Combine(path, filename);
        }
        else
        {
            string path = Application.dataPath;
            path = path.Substring(0, path.LastIndexOf('/'));
            return Path.Combine(path, filename);
        }
    }
    /// <summary>
    /// 设置父物体，并保持相对不变
    /// </summary>
    /// <param name="parent"></param>
    public static void SetParentStayLocal(this Transform current, Transform parent)
    {
        // Local position is read here and written back as localPosition after reparenting.
        // So the object keeps its placement relative to whichever parent it has.
        var pos = current.localPosition;
        var angles = current.localEulerAngles;
        var local = current.localScale;
        current.SetParent(parent);
        current.localPosition = pos;
        current.localEulerAngles = angles;
        current.localScale = local;
    }
    /// <summary>
    /// 字符串转换成Vector2
    /// </summary>
    /// <param name="vectorString"></param>
    /// <returns></returns>
    public static Vector2? ToVector2(this string vectorString)
    {
        // Fewer than two comma-separated parts gives null, and parts after the second are ignored,
        // so "1,2,3" yields (1,2).
        var strs = vectorString.Split(',');
        if (strs.Length < 2)
            return null;
        try
        {
            // Parsed in the invariant culture, so "1.5" reads the same on a device that uses comma
            // decimals.
            var x = Convert.ToSingle(strs[0], System.Globalization.CultureInfo.InvariantCulture);
            var y = Convert.ToSingle(strs[1], System.Globalization.CultureInfo.InvariantCulture);
            return new Vector2(x, y);
        }
        catch (Exception)
        {
            // Any parse failure, such as "a,2", also yields null rather than throwing.
            return null;
        }
    }
    /// <summary>
    /// 字符串转Vector3
    /// </summary>
    public static Vector3 ToVector3(string vectorString)
    {
        // Missing parts default to zero, so "5" gives (5,0,0) and "1,2" gives (1,2,0); parts after
        // the third are ignored.
        String[] strs = vectorString.Split(',');

        try
        {
            float x = 0, y = 0, z = 0;
            x = Convert.ToSingle(strs[0], System.Globalization.CultureInfo.InvariantCulture);

            if (strs.Length > 1)
            {
                y = Convert.ToSingle(strs[1], System.Globalization.CultureInfo.InvariantCulture);
            }
            if (strs.Length > 2)
            {
                z = Convert.ToSingle(strs[2], System.Globalization.CultureInfo.InvariantCulture);
            }

            return new Vector3(x, y, z);
        }
        catch (System.Exception)
        {
            // A part that fails to parse, including an empty first part, makes the whole result
            // Vector3.zero even if the other parts were valid.
            return Vector3.zero;
        }
    }
    /// <summary>
    /// 朝向相机(在相机的平面上)
    /// </summary>
    /// <param name="augmentation"></param>
    public static void RotateTowardCamera(GameObject augmentation)
    {
        if (VuforiaManager.Instance.ARCameraTransform != null)
        {
            // Rotate the object to face the camera
            Vector3 vector = VuforiaManager.Instance.ARCameraTransform.position - augmentation.transform.position;

            // Zeroing y keeps the look direction horizontal, so the object only turns about the
            // vertical axis and does not tilt toward the camera's height.
            vector.y = 0;

            Quaternion rotation = Quaternion.LookRotation(vector);
            augmentation.transform.rotation = rotation;
        }
    }
    public static void SetVisible(GameObject gameObject, bool isVisible)
    {
        if (gameObject == null)
            return;
        // The true argument includes renderers on inactive children, so those are also set and
        // keep the state when later activated.
        Renderer[] renders = gameObject.GetComponentsInChildren<Renderer>(true);
        foreach (Renderer render in renders)
        {
            render.enabled = isVisible;
        }
    }
    /// <summary>
    /// 改变物体透明度
    /// </summary>
    /// <param name="ob"></param>
    /// <param name="aphla"></param>
    public static void ChangeObjAphla(GameObject ob, float aphla)
    {
        if (ob == null)
            return;
        // Unlike SetVisible, this search skips inactive children. Only alpha changes; each colour
        // keeps its red, green and blue.
        Anima2D.SpriteMeshInstance[] objs =ob.transform.GetComponentsInChildren<Anima2D.SpriteMeshInstance>();
        for (int i = 0; i < objs.Length; i++)
        {
            var col =objs[i].color;
            objs[i].color = new Color(col.r,col.g,col.b,aphla);
        }
    }
    /// <summary>
    /// Recurses depth-first, so the layer reaches every descendant, not just the direct children.
    /// </summary>
    public static void SetLayer(this GameObject root, int layer)
    {
        root.layer = layer;
        Transform trans = root.transform;

        for (int i = 0; i < trans.childCount; i++)
        {
            Transform tran = trans.GetChild(i).transform;
            SetLayer(tran.gameObject, layer);
        }

    }
    /// <summary>
    /// 使用双线性插值法缩放图片
    /// </summary>
    /// <param name="source"></param>
    /// <param name="targetWidth"></param>
    /// <param name="targetHeight"></param>
    /// <returns></returns>
    public static Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight)
    {
        // The result is always RGBA32 without mipmaps, whatever the source format, and the source
        // must be readable for GetPixelBilinear.
        Texture2D result = new Texture2D(targetWidth, targetHeight, TextureFormat.RGBA32, false);
        for (int i = 0; i < result.height; ++i)
        {
            for (int j = 0; j < result.width; ++j)
            {
                // Samples at normalised coordinates j/width and i/height, so a 4-pixel-wide target
                // reads u = 0, 0.25, 0.5 and 0.75.
                Color newColor = source.GetPixelBilinear((float)j / (float)result.width, (float)i / (float)result.height);
                result.SetPixel(j, i, newColor);
            }
        }
        result.Apply();
        return result;
    }
    public static Texture2D CutCircle(Texture2D source, float radius)
    {
        // Edits the source in place and returns the same texture object.
        float cy = source.height / 2f;
        float cx = source.width / 2f;
        float radius2 = radius * radius;
        for (int i = 0; i < source.height; i++)
        {
            for (int j = 0; j < source.width; j++)
            {
                // Squared distance is compared with the squared radius, so no square root is
                // needed. On a 100 by 100 texture with radius 50, corner pixel (0,0) gives 50²+50²
                // = 5000 > 2500 and becomes transparent, while (50,50) stays.
                if ((i - cy) * (i - cy) + (j - cx) * (j - cx) > radius2)
                {
                    Color color = source.GetPixelBilinear(j, i);
                    color.a = 0f;
                    source.SetPixel(j, i, color);
                }
            }
        }
        source.Apply();
        return source;
    }
    public static Texture2D CutButton(Texture2D source, float hight)
    {
        for (int i = 0; i < source.height; i++)
        {
            for (int j = 0; j < source.width; j++)
            {
                // Rows count up from the bottom of the texture, so hight 10 clears rows 0 through
                // 10, eleven rows in all. The source is changed in place.
                if (i <= hight)
                {
                    Color color = source.GetPixelBilinear(j, i);
                    color.a = 0f;
                    source.SetPixel(j, i, color);
                }
            }
        }
        source.Apply();
        return source;
    }
    /// <summary>
    /// 类型转换
    /// </summary>
    public static Texture2D TextureToTexture2D(Texture texture)
    {
        Texture2D texture2D = new Texture2D(texture.width, texture.height, TextureFormat.RGBA32, false);
        RenderTexture currentRT = RenderTexture.active;
        // ReadPixels reads from RenderTexture.active, so the texture is blitted into a temporary
        // target that is made active first. The previous active target is restored and the
        // temporary one released afterwards.
        RenderTexture renderTexture = RenderTexture.GetTemporary(texture.width, texture.height, 32);
        Graphics.Blit(texture, renderTexture);

        RenderTexture.active = renderTexture;
        texture2D.ReadPixels(new Rect(0, 0, renderTexture.width, renderTexture.height), 0, 0);
        texture2D.Apply();

        RenderTexture.active = currentRT;
        RenderTexture.ReleaseTemporary(renderTexture);
        return texture2D; ;
    }
    //判断是否触摸到UI
    public static bool IsPointerOverUIObject(Vector2 screenPosition)
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(screenPosition.x, screenPosition.y);

        List<RaycastResult> results = new List<RaycastResult>();
        // The result depends only on how many objects the ray hits under the point, not on which
        // ones they are.
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        //小于5说明是其他三个固定的ui物件在射线检测到的位置
        return results.Count > 4;
    }
    /// <summary>
    /// 获取文本中某lindex处的位置(用来对齐特使库)
    /// </summary>
    /// <param name="canvas">获取Text所在的canvas来获取缩放因子，如果一个父canvas有多个子Text...那可能有问题</param>
    public static Vector3 GetPosAtText(Canvas canvas, Text text, int charIndex)
    {
        string textStr = text.text;

        var pos = Vector3.zero;
        // With no valid index, pos stays zero, so the method returns the text transform's origin
        // in world space.
        var lineIndex = 0;
        //下标要小于长度，下标为0时调用会因为substring报错
        if (charIndex <= textStr.Length && charIndex > 0)
        {
            //获取捕捉的文字 
            TextGenerator m_TextGenerator_vcphoto_text = new TextGenerator(textStr.Length);
            //得到文本的大小 
            var rtVcphotoText = text.gameObject.GetComponent<RectTransform>();
            Vector2 extents = rtVcphotoText.rect.size;

            //申请画布准备画这个文本 
            m_TextGenerator_vcphoto_text.Populate(textStr, text.GetGenerationSettings(extents));

            //获取当前下标是第几行 
            lineIndex = textStr.Substring(0, charIndex).Split('\n').Length - 1;

            // Each character takes four vertices. For charIndex 3 on the first line, vertIndex is
            // 3*4+0-4 = 8; the same index after one newline gives 12. The four corners are
            // averaged to get the centre of that quad.
            var vertIndex = charIndex * 4 + lineIndex * 4 - 4;
            // An index past the generated vertices leaves pos at zero.
            if (vertIndex < m_TextGenerator_vcphoto_text.vertexCount)
            {
                pos = (m_TextGenerator_vcphoto_text.verts[vertIndex].position +
                       m_TextGenerator_vcphoto_text.verts[vertIndex + 1].position +
                       m_TextGenerator_vcphoto_text.verts[vertIndex + 2].position +
                       m_TextGenerator_vcphoto_text.verts[vertIndex + 3].position) * 0.25f;
            }
        }
        // The generation settings carry the canvas scale factor, so dividing by it brings the
        // position back to the text's local units before TransformPoint converts it to world
        // space.
        pos /= canvas.scaleFactor;
        pos = text.transform.TransformPoint(pos);
        if (lineIndex > 0)
        {
            // Characters on any line after the first are nudged 0.1 world units upward.
            pos += Vector3.up * 0.1f;
        }
        return pos;
    }
    public static bool CheckIDCard18(string str)
    {
        // Strings shorter than 18 characters fail. Longer ones fail too, because the check part
        // taken by Substring(17) then has more than one character and cannot equal a single check
        // character.
        if (str.Length < 18)
        {
            return false;
        }
        string number = str.Substring(0, 17);
        string pattern = @"^\d*$";
        // The first seventeen characters must all be digits.
        if (!System.Text.RegularExpressions.Regex.IsMatch(number, pattern))
        {
            return false;
        }
        string yanzhengma = str.Substring(17);
        string jiaoyanmashizi = "10X98765432";
        int[] xishu = new int[] { 7, 9, 10, 5, 8, 4, 2, 1, 6, 3, 7, 9, 10, 5, 8, 4, 2 };
        int sum = 0;
        for (int i = 0; i < number.Length; i++)
        {
            sum = sum + Convert.ToInt32(number[i].ToString()) * xishu[i];
        }
        // Each digit is multiplied by the weight at its position and summed, and the remainder mod
        // 11 indexes jiaoyanmashizi. A remainder of 2 selects 'X'; the comparison ignores case, so
        // a final 'x' also passes.
        sum = sum % 11;
        if (yanzhengma.Equals(jiaoyanmashizi[sum].ToString(), StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 按照显示大小重置图片大小
    /// </summary>
    /// <param name="showSize"></param>
    public static void ResetImageSizeByshowSize(this Image image, Vector2 showSize)
    {
        if (image == null)
            return;
        image.SetNativeSize();
        Vector2 size = image.rectTransform.sizeDelta;
        // This ratio is height over width. A 400-high, 200-wide native image gives 2, so width
        // becomes showSize.x and height twice that. A 200-high, 400-wide image gives 0.5, so
        // height becomes showSize.y and width twice that. The shorter side fits showSize and the
        // longer one may exceed it. A square image takes the else branch.
        float widhtHeigh = size.y / size.x;
        if (widhtHeigh > 1)
        {
            size.x = showSize.x;
            size.y = showSize.x * widhtHeigh;

        }
        else
        {
            size.y = showSize.y;
            size.x = showSize.y / widhtHeigh;
        }
        image.rectTransform.sizeDelta = size;
    }
    /// <summary>
    /// 按照显示大小重置图片大小
    /// </summary>
    /// <param name="showSize"></param>
    public static void ResetRawImageSizeByshowSize(this RawImage image, Vector2 showSize)
    {
        if (image == null)
            return;
        image.SetNativeSize();
        Vector2 size = image.rectTransform.sizeDelta;
        float widhtHeigh = size.y / size.x;
        // Unlike the Image version, a square image, with a ratio of exactly 1, takes this
        // width-first branch.
        if (widhtHeigh >= 1)
        {
            size.x = showSize.x;
            size.y = showSize.x * widhtHeigh;

        }
        else
        {
            size.y = showSize.y;
            size.x = showSize.y / widhtHeigh;
        }
        image.rectTransform.sizeDelta = size;
    }
	}

	public static class Utils
	{
		/// <summary>
    /// Gets the device uid.
    /// </summary>
    /// <returns>The device uid.</returns>
    public static string GetDeviceUid()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }
    /// <summary>
    /// List转String
    /// </summary>
    public static string ToFormatString<T>(this IEnumerable<T> list)
    {
        // A sequence of 1, 2, 3 gives "[1, 2, 3]"; an empty one gives "[]".
        var sb = new System.Text.StringBuilder();
        sb.Append("[");

        var first = true;

        foreach (var t in list)
        {
            if (!first)
                sb.Append(", ");
            first = false;
            sb.Append(t);
        }

        sb.Append("]");

        return sb.ToString();
    }

    public static Texture2D ByteToTexture2d(byte[] bytes, int width, int height)
    {
        Texture2D texture = new Texture2D(2, 2);
        // LoadImage replaces the 2 by 2 placeholder size with the decoded image's size.
        texture.LoadImage(bytes);
        return texture;
    }
    /// <summary>
    /// 通过字节码流转化为image
    /// </summary>
    /// <param name="image"></param>
    /// <param name="bytes"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    /// <returns></returns>
    public static IObservable<Image> ByteToImage(Image image, byte[] bytes, int width, int height)
    {
        // FromCoroutine is cold: the coroutine starts only when the observable is subscribed, and
        // each subscription runs it again.
        return Observable.FromCoroutine<Image>(observer => GetTexture2d(image, bytes, width, height, observer));
    }
    private static IEnumerator GetTexture2d(Image img, byte[] bytes, int width, int height, IObserver<Image> observer)
    {
        Texture2D texture = new Texture2D(width, height);
        texture.LoadImage(bytes);
        // Waits about 0.01 s after loading and again after assigning the sprite. It then unloads
        // unused assets before emitting the image once and completing.
        yield return new WaitForSeconds(0.01f);
        //创建精灵对象；
        Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        //生成的对象赋值给Image；
        img.sprite = sprite;
        yield return new WaitForSeconds(0.01f);

        Resources.UnloadUnusedAssets();
        observer.OnNext(img);
        observer.OnCompleted();
    }
    /// <summary>
    /// 检测是不是刘海屏
    /// </summary>
    public static bool IsIphonex()
    {
        bool isIphonx = false;
        String systemModel = SystemInfo.deviceModel;
        return isIphonx;
    }

	

    /// <summary>
    /// 取 RectTransform
    /// </summary>
    public static RectTransform rectTransform(this Component component)
    {
        // Returns null when the component's object has no RectTransform.
        return component.GetComponent<RectTransform>();
    }

    /// <summary>
    /// 移出屏幕（不隐藏物体，移到远处，与界面打开前的停放位置一样）或移回屏幕
    /// </summary>
    public static void IntheScreen(this Transform transform, bool inScreen)
    {
        var offset = Vector3.one * 10000;
        // An object counts as off screen when its local x is at least 5000, half the 10000 offset.
        // It only moves when the requested state differs, so repeated calls with the same flag
        // leave it in place; (100,0,0) moved out becomes (10100,10000,10000).
        bool isOut = transform.localPosition.x >= offset.x / 2;
        if (inScreen && isOut)
        {
            transform.localPosition -= offset;
        }
        else if (!inScreen && !isOut)
        {
            transform.localPosition += offset;
        }
    }
}
}
