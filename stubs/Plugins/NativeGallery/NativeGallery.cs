// Stand-in for the NativeGallery plug-in (save an image to the phone's gallery), written from the
// game's calls. The "gallery" is a folder Gallery/<album> in the app's data folder.
using System.IO;
using UnityEngine;

public static class NativeGallery
{
    public enum Permission { Denied = 0, Granted = 1, ShouldAsk = 2 }

    public delegate void MediaSaveCallback(string error);

    public static Permission SaveImageToGallery(byte[] mediaBytes, string album, string filename, MediaSaveCallback callback = null)
    {
        string error = null;
        try
        {
            var dir = Path.Combine(Application.persistentDataPath, "Gallery", album);
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, filename.Replace("{0}", System.DateTime.Now.ToString("yyyyMMddHHmmss"))), mediaBytes);
        }
        catch (IOException e) { error = e.Message; }
        callback?.Invoke(error);
        return Permission.Granted;
    }

    public static Permission SaveImageToGallery(Texture2D image, string album, string filename, MediaSaveCallback callback = null)
    {
        return SaveImageToGallery(image.EncodeToPNG(), album, filename, callback);
    }
}
