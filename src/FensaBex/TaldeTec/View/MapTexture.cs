/*
 * Sets up tiled textures for every map ground and shows only the tiles near the viewport.
 * KernelLoaded finds the scroll content and scroll view, which InitData needs. InitData pairs each
 * ground with the MapDto at the same index, makes each loader build its tiles, scales the scroll
 * view to the screen and listens for scrolling. After any scroll, or when OnMapScaleChange picks a
 * new active ground, GetRect computes the viewport rectangle and each active ground's loader
 * refreshes which of its tiles are displayed.
 */
using FensaBex.Common;
using System.Collections.Generic;
using TaldeTec;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class MapTexture : uFrameComponent
    {
        public override void KernelLoaded()
        {
            base.KernelLoaded();
            var canvas = GetComponent<GameObjectRef>();
            mapContent = canvas["mapContent"].GetComponent<RectTransform>();
            mapScrollRect = canvas["mapScrollRect"].GetComponent<ScrollRect>();
        }

        private List<GameObject> MapGrounds;
        private List<MapDto> mapDtos;       
        private RectTransform mapContent;
        private ScrollRect mapScrollRect;

        public void InitData(List<GameObject> MapGrounds, List<MapDto> mapDtos)
        {
            this.mapDtos = mapDtos;
            this.MapGrounds = MapGrounds;
            InitMap();

            // The scroll view scale follows ScreenManager.screenLocalScale, applied uniformly.
            mapScrollRect.transform.localScale = ScreenManager.screenLocalScale * Vector3.one;
            mapScrollRect.onValueChanged.AddListener(OnMapScrollRectValueChange);
        }

        protected override void OnDestroy()
        {
            if (mapScrollRect!=null)
            {
                mapScrollRect.onValueChanged.RemoveListener(OnMapScrollRectValueChange);
            }
        }

        /// <summary>
        /// Shared rectangle overwritten by GetRect before every refresh.
        /// </summary>
        private Rect rect = Rect.zero;

        /// <summary>
        /// 初始化地图
        /// </summary>
        private void InitMap()
        {
            for (int i = 0; i < MapGrounds.Count; i++)
            {
                MapTextureLoad textureLoad = MapGrounds[i].GetComponent<MapTextureLoad>();
                if (textureLoad != null)
                {
                    // Relies on mapDtos having an entry at the same index as every ground that has
                    // a loader.
                    textureLoad.SetData(this.mapDtos[i]);
                    textureLoad.LoadTexture();
                }
            }

        }


        /// <summary>
        /// Leaves obj as the only active ground, calling SetActive only where the state actually
        /// changes, then refreshes the tiles of the ground that is now active.
        /// </summary>
        public void OnMapScaleChange(GameObject obj)
        {
            GetRect();
            for (int i = 0; i < MapGrounds.Count; i++)
            {
                if (MapGrounds[i].activeSelf != (MapGrounds[i] == obj))
                {
                    MapGrounds[i].SetActive(MapGrounds[i] == obj);
                }

                if (MapGrounds[i].activeSelf == true)
                {
                    MapTextureLoad textureLoad = MapGrounds[i].GetComponent<MapTextureLoad>();
                    if (textureLoad != null)
                    {
                        // The ground's x scale is used as the uniform scale for all of its tile
                        // rectangles.
                        textureLoad.RefleshTexture(MapGrounds[i].transform.localScale.x, rect);
                    }
                }
            }
        }

        /// <summary>
        /// 当画布的坐标发生变化的时候回调函数，刷新图片
        /// </summary>
        private void OnMapScrollRectValueChange(Vector2 arg0)
        {
            GetRect();
            for (int i = 0; i < MapGrounds.Count; i++)
            {
                if (MapGrounds[i].activeSelf == true)
                {
                    MapTextureLoad textureLoad = MapGrounds[i].GetComponent<MapTextureLoad>();
                    if (textureLoad != null)
                    {
                        textureLoad.RefleshTexture(MapGrounds[i].transform.localScale.x, rect);
                    }
                }
            }
        }

        private void GetRect()
        {
            // The offset is negated: content at anchored position (-200, 300) gives rect.x 200 and
            // rect.y -300.
            rect.x = -mapContent.anchoredPosition.x;
            rect.y = -mapContent.anchoredPosition.y;
            rect.width = mapScrollRect.GetComponent<RectTransform>().rect.width;
            rect.height = mapScrollRect.GetComponent<RectTransform>().rect.height;
        }
    }
}
