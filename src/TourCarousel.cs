/*
 * Sets a fixed 672 by 388 cell size, loads the image list into the carousel, then matches this
 * object's height to the cell height.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FensaBex.Common;
using TaldeTec;
using UniRx;

public class TourCarousel : MonoBehaviour
{
    public Carousel TheCarousel;
    public void InitCarousel(List<string> images)
    {
        this.TheCarousel.CellSizeWidth = 672f;
        this.TheCarousel.CellSizeHeight = 388f;
        // Images are handed over before Init receives their count.
        this.TheCarousel.InitImage(images);
        this.TheCarousel.Init(images.Count);
        Vector2 size = this.transform.GetComponent<RectTransform>().sizeDelta;
        this.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(size.x, this.TheCarousel.CellSizeHeight);
    }
}
