/*
 * Pairs a sprite with an Image and applies it: the constructor sets the sprite whatever isDisplay
 * is, and SetDisplay reapplies it when isDisplay is true or clears the Image otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TextureLoadItem
{
    public Sprite sprite;//图集
    public Image image;//对应的image
    public Rect rect;
    public bool isDisplay = true;

    public TextureLoadItem(Sprite sprite, Image image, bool isDisplay = true)
    {
        this.sprite = sprite;
        this.image = image;
        this.isDisplay = isDisplay;
        SetIcon(this.image, this.sprite);
    }

    public void SetDisplay()
    {
        if (isDisplay)
        {
            SetIcon(image, sprite);
        }
        else
        {
            image.sprite = null;
        }
    }

    public void SetIcon(Image img, Sprite sprite)
    {
        image.sprite = sprite;
    }

}
