/*
 * An icon view component: SetIcon makes its GameObject active, and SetIconAsync turns a texture
 * into a sprite on the Image of the same object.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;
using UniRx;
using UnityEngine;
using UnityEngine.UI; 
namespace TaldeTec { 
    public class DownLoadIcon : DownLoadIconBase {
        public void SetIcon()
        {
	        gameObject.SetActive(true);
        }

        private void SetIconAsync(Texture2D texture2d)
        {
	        // The sprite covers the whole texture, and its pivot is the bottom-left corner (0, 0).
	        Sprite sp = Sprite.Create(texture2d, new Rect(0, 0, texture2d.width, texture2d.height),new Vector2(0,0));
	        transform.GetComponent<Image>().sprite = sp;
        }
    }
}
