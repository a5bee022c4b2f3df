/*
 * Sizes a Carousel found on the same object and fills it with image paths. Cells are 644 by 292
 * scaled by ScreenManager.screenLocalScale, so a scale of 0.5 gives 322 by 146. The panel height
 * is then set to the cell height while its width stays.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FensaBex.UFrameComponent;

namespace FensaBex.Common
{
    public class SetCarousel : MonoBehaviour
    {
        private Carousel _carousel;
        public void Awake()
        {
            // InitCarousel uses this cached reference, so Awake must have run first.
            _carousel = GetComponent<Carousel>();
        }
        public void InitCarousel(List<string> images)
        {
            _carousel.CellSizeWidth = 644 * ScreenManager.screenLocalScale;
            _carousel.CellSizeHeight = 292 * ScreenManager.screenLocalScale;
            _carousel.InitImage(images);
            _carousel.Init(images.Count);
            Vector2 panelSize = transform.GetComponent<RectTransform>().sizeDelta;
            transform.GetComponent<RectTransform>().sizeDelta = new Vector2(panelSize.x, _carousel.CellSizeHeight);
        }
    }
}
