/*
 * Builds a grid of tile images for one map ground from sprites in an asset bundle and toggles each
 * tile by how it overlaps the viewport. SetData copies the tile size, the full pixel size and the
 * pack settings from a MapDto. LoadTexture requests sprites either as one set or as numbered packs
 * resName-1, resName-2 and so on, chained one after another. When all sprites are in, SetTexture
 * creates a child per tile, named by its zero-padded index and matched to the sprite of that name.
 * RefleshTexture sets each tile's display flag from isRectOverlap, and UnLoadAsset releases the
 * packs, clears the lists and destroys the children.
 */
using FensaBex.Common;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;
using uFrame.IOC;
using uFrame.Kernel;
using System.Collections.Generic;

namespace FensaBex.TaldeTec.View
{
    public class MapTextureLoad : uFrameComponent
    {
        /// <summary>
        /// Pixel size of the whole map image; SetData also applies it to this object's sizeDelta.
        /// </summary>
        public Vector2 textureVt = new Vector2(750, 1334);
        public float width = 150f;
        public float height = 200f;
        public string resName;
        public string objName;
        /// <summary>
        /// 图片是否使用了多个图包
        /// </summary>
        public bool IsMutipack;
        public int MutipackNum;

        public GameObject _parentObj;
        public GameObject _imageItem;
        /// <summary>
        /// Enlarges the viewport by this fraction on each axis during the overlap test, so 0.2
        /// makes it 20% wider and taller.
        /// </summary>
        public float sensitivity = 0.2f;

        private List<TextureLoadItem> images = new List<TextureLoadItem>();

        private string assetBundleName = "area_1";

        protected Sprite[] setTexture;

        public void SetData(MapDto mapDto)
        {
            width = mapDto.intervalWidth;
            height = mapDto.intervalHeight;
            textureVt = new Vector2(mapDto.pixelWidth, mapDto.pixelHeight);
            transform.GetComponent<RectTransform>().sizeDelta = textureVt;
            IsMutipack = mapDto.isMutipack;
            MutipackNum = mapDto.mutipackNum;
        }

        public virtual void LoadTexture()
        {
            images = new List<TextureLoadItem>();
            if (!IsMutipack)
            {
                ResourceService.Instance.LoadAssetSprites(assetBundleName, resName, SetTexture);
            }
            else
            {
                // Packs are numbered from 1, and packCompleteNum always holds the number of the
                // next pack to request.
                packCompleteNum = 1;
                textures.Clear();
                ResourceService.Instance.LoadAssetSprites(assetBundleName, resName+"-"+packCompleteNum, SetMutiTexture);
            }

            // Set as soon as the requests are made, not when the sprites arrive.
            textureLoaded = true;
        }

        private int packCompleteNum = 0;

        private bool textureLoaded = false;

        public void UnLoadAsset()
        {
            if (!textureLoaded)
            {
                return;
            }
            if (!IsMutipack)
            {
                ResourceService.Instance.UnLoadAssets(resName,null);
            }
            else
            {
                // Unloads each numbered pack from 1 up to packCompleteNum.
                for (int i = 0; i < packCompleteNum; i++)
                {
                    ResourceService.Instance.UnLoadAssets(resName + "-" + (i + 1), null);
                }

                packCompleteNum = 0;
            }

            for (int i = images.Count;i>0; i--)
            {
                images[i - 1] = null;
            }
            images.Clear();
           
            for (int i = textures.Count; i>0; i--)
            {
                textures[i-1] = null;
            }
            textures.Clear();
            // Children are destroyed from the last index down, so the remaining indexes stay
            // valid.
            for (int i = _parentObj.transform.childCount; i > 0; i--)
            {
                DestroyImmediate(_parentObj.transform.GetChild(i - 1).gameObject);
            }
            Resources.UnloadUnusedAssets();
        }

        private List<Sprite> textures = new List<Sprite>();

        private void SetMutiTexture(Sprite[] setTexture)
        {            
            var _listTexture = new List<Sprite>(setTexture);
            textures.AddRange(_listTexture);
            packCompleteNum++;
            // Example with MutipackNum 2: pack 1 arrives and the count becomes 2, so pack 2 is
            // requested; pack 2 arrives, the count becomes 3, which is above 2, so all collected
            // sprites go to SetTexture.
            if (packCompleteNum > MutipackNum)// 判断图片是否加载完毕
            {
                var textures = this.textures.ToArray();
                SetTexture(textures);
            }
            else
            {
                ResourceService.Instance.LoadAssetSprites(assetBundleName, resName+"-"+packCompleteNum, SetMutiTexture);
            }

        }

        public void SetTexture(Sprite[] setTexture)
        {
            string str = null;
            try
            {
                if (setTexture == null)
                {
                    return;
                }
                // 获取每行放几张图片和每列放几张图片
                int for1 = (int)Mathf.Ceil(textureVt.x / width);
                int for2 = (int)Mathf.Ceil(textureVt.y / height);

                for (int i = 0; i < for1 * for2; i++)
                {
                    str = GetName(i);                                    
                    GameObject _child = NewGameObject(str);
                    // Column is i % for1 and row is i / for1, each placed at its tile's center,
                    // then the grid is shifted by half the map so the map's center is the origin.
                    // Example with for1 5: tile 6 gets (225, -300) + (-375, 667) = (-150, 367).
                    _child.transform.localPosition = new Vector3(Mathf.Round(i % for1 * width + width / 2),
                    Mathf.Round(i / for1 * -height - height / 2), 0) + new Vector3(Mathf.Round(-textureVt.x / 2), Mathf.Round(textureVt.y / 2), 0);
                    _child.name = str + "";
                    Sprite t = null;
                    // A tile with no sprite of its name gets a null sprite.
                    for (int j = 0; j < setTexture.Length; j++)
                    {
                        if (setTexture[j].name == str)
                        {
                            t = setTexture[j];
                            break;
                        }
                    }
                    TextureLoadItem _item = new TextureLoadItem(t, _child.GetComponent<Image>(), true);
                    // x and y hold the tile's center, which isRectOverlap relies on.
                    _item.rect = new Rect(_child.transform.localPosition.x, _child.transform.localPosition.y, width, height);
                    
                    images.Add(_item);
                }
            }
            catch (System.Exception e)
            {
                // Any exception, including one from a null child, stops the remaining tiles and is
                // logged with the name of the tile being built.
                Debug.LogErrorFormat("SetTexture创建{0}报错:{1}",str,e.ToString());
            }
        }

        /// <summary>
        /// 根据编号获取名字（保持3位数的格式）
        /// </summary>
        private string GetName(int i)
        {
            // Prepends "0" until the string has three characters: 7 becomes "007", and indexes of
            // four or more digits stay as they are.
            string str = i.ToString();
            for (int j = 3; 3 - str.Length > 0; str = "0" + str)
            { }
            return str;
        }

        public void RefleshTexture(float scale, Rect rect)
        {
            foreach (TextureLoadItem item in images)
            {
                item.isDisplay = isRectOverlap(scale, item.rect, rect);
                item.SetDisplay();
            }
        }

        #region 矩形碰撞算法
        private float r1left;
        private float r1right;
        private float r1bottom;
        private float r1top;
        private float r2left;
        private float r2right;
        private float r2bottom;
        private float r2top;
        /// <summary>
        /// The tile rectangle is scaled around its center by the ground scale, and the viewport is
        /// treated as centered at its x,y and enlarged by sensitivity. Edges that only touch count
        /// as overlapping, because every test uses a strict less-than or greater-than.
        /// </summary>
        protected bool isRectOverlap(float scale, Rect rc1, Rect rc2)
        {
            r1left = rc1.x * scale - rc1.width * scale / 2;
            r1right = rc1.x * scale + rc1.width * scale / 2;
            r1bottom = rc1.y * scale - rc1.height * scale / 2;
            r1top = rc1.y * scale + rc1.height * scale / 2;

            r2left = rc2.x - rc2.width * (1+sensitivity) / 2;
            r2right = rc2.x + rc2.width * (1 + sensitivity) / 2;
            r2bottom = rc2.y - rc2.height * (1 + sensitivity) / 2;
            r2top = rc2.y + rc2.height * (1 + sensitivity) / 2;

            if (r1right < r2left)
                return false;
            if (r1bottom > r2top)
                return false;
            if (r2right < r1left)
                return false;
            if (r2bottom > r1top)
                return false;
            return true;
        }

        /// <summary>
        /// Same separating-edge test as above, on edges that are already computed.
        /// </summary>
        protected bool isRectOverlap(float r1left, float r1right, float r1bottom, float r1top,
            float r2left, float r2right, float r2bottom, float r2top)
        {
            if (r1right < r2left)
                return false;
            if (r1bottom > r2top)
                return false;
            if (r2right < r1left)
                return false;
            if (r2bottom > r1top)
                return false;
            return true;
        }
        #endregion

        protected GameObject NewGameObject(string icon)
        {
            // Returns null without a prefab, and then the caller's position access fails inside
            // SetTexture's catch.
            if (_imageItem == null)
            {
                return null;
            }

            GameObject go = GameObject.Instantiate(_imageItem);
            if (go == null)
                return null;
            go.transform.SetParent(_parentObj.transform, false);

            // Each tile is sized one unit larger than the tile spacing on both axes, so
            // neighbouring tiles overlap by one unit.
            go.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width + 1);
            go.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height + 1);

            go.gameObject.SetActive(true);
            return go;
        }
    }
}
