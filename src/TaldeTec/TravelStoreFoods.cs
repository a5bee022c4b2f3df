/*
 * Runs a panel with two food store slots. Awake looks up two images, two label lists and two click
 * targets through a GameObjectRef. Setters then fill each slot with an id, a texture and a
 * comma-separated label string. Each label string is split and passed piece by piece to an
 * ItemList with a draw callback that places tags left to right and wraps to a new row. The
 * per-slot layout cursor is shared between SetLabel, which zeroes it, and the draw callback, which
 * advances it. A click prints the stored id and passes it to OpenStoreFood.
 */
using System.Linq;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace TaldeTec
{
    public class TravelStoreFoods : TravelStoreFoodsBase
    {
        /// <summary>
        /// The click handlers read these ids, so they stay 0 until SetFoodId1 or SetFoodId2 is
        /// called.
        /// </summary>
        private int _foodId1, _foodId2;
        private Image _image1, _image2;
        private ItemList _label1, _label2;

        /// <summary>
        /// Layout settings: Horizontal is the gap placed before each tag, Vertical is the step
        /// added to y on each wrap, and Width is the row limit.
        /// </summary>
        public float Horizontal;
        public float Vertical;
        public float Hight;
        public float Width;

        /// <summary>
        /// Running layout cursor for each slot. SetLabel resets it to the origin and each draw call
        /// moves it past the tag it placed.
        /// </summary>
        private float _posX1;
        private float _posY1;
        private float _posX2;
        private float _posY2;

        public override void Awake()
        {
            base.Awake();
            var container = GetComponent<GameObjectRef>();
            _image1 = container["Image1"].GetComponent<Image>();
            _image2 = container["Image2"].GetComponent<Image>();

            _label1 = container["Label1"].GetComponent<ItemList>();
            _label2 = container["Label2"].GetComponent<ItemList>();

            EventTriggerListener.Get(container["FoodStore1"]).OnClick += FoodStore1_OnClick;
            EventTriggerListener.Get(container["FoodStore2"]).OnClick += FoodStore2_OnClick;
        }


        public void SetFoodId1(int id)
        {
            _foodId1 = id;
        }

        public void SetFoodId2(int id)
        {
            _foodId2 = id;
        }

        public void SetImage1(Texture2D texture)
        {
            _image1.ChangeImageSprite(texture);
        }

        public void SetImage2(Texture2D texture)
        {
            _image2.ChangeImageSprite(texture);
        }

        private void FoodStore1_OnClick(GameObject obj)
        {
            print("点击 " + _foodId1);
            OpenStoreFood(_foodId1);
        }

        private void FoodStore2_OnClick(GameObject obj)
        {
            print("点击 " + _foodId2);
            OpenStoreFood(_foodId2);
        }

        private void OpenStoreFood(int id)
        {
        }


        public void SetLabel2(string label)
        {
            // Split keeps empty entries, so "a,,b" gives three items and the middle tag is drawn
            // with empty text.
            var list = label.Split(',').ToList();
            _label2.Reset();

            _posX2 = 0;
            _posY2 = 0;

            for (var i = 0; i < list.Count; i++)
            {
                _label2.Refresh(i, list[i], DrawLabel2, true);
            }
        }

        public void SetLabel1(string label)
        {
            var list = label.Split(',').ToList();
            _label1.Reset();

            _posX1 = 0;
            _posY1 = 0;

            // 从左往右开始排列
            for (var i = 0; i < list.Count; i++)
            {
                _label1.Refresh(i, list[i], DrawLabel1, true);
            }
        }

        private void DrawLabel1(string n, GameObject obj)
        {
            var text = obj.GetComponent<Text>();
            var precesWidth = CalculateLengthOfText(n, text);

            // A tag at least as wide as a whole row is skipped, so obj keeps its old text and
            // position and the cursor does not move.
            if (precesWidth >= Width)
            {
                return;
            }

            // X坐标向右排列
            if (_posX1 + precesWidth + Horizontal >= Width)
            {
                // 换行显示
                _posX1 = 0;
                _posY1 += Vertical;
            }

            obj.GetComponent<RectTransform>().anchoredPosition =
                new Vector2(_posX1 + Horizontal, _posY1);

            text.text = n;

            _posX1 = _posX1 + precesWidth + Horizontal;
        }

        private void DrawLabel2(string n, GameObject obj)
        {
            var text = obj.GetComponent<Text>();
            var precesWidth = CalculateLengthOfText(n, text);

            if (precesWidth >= Width)
            {
                return;
            }

            // X坐标向右排列
            if (_posX2 + precesWidth + Horizontal >= Width)
            {
                // 换行显示
                _posX2 = 0;
                _posY2 += Vertical;
            }

            obj.GetComponent<RectTransform>().anchoredPosition =
                new Vector2(_posX2 + Horizontal, _posY2);

            text.text = n;

            _posX2 = _posX2 + precesWidth + Horizontal;
        }

       private int CalculateLengthOfText(string message, Text tex)
        {
            int totalLength = 0;
            Font myFont = tex.font;
            // Glyphs must be in the font texture at this size and style before GetCharacterInfo
            // can return their metrics.
            myFont.RequestCharactersInTexture(message, tex.fontSize, tex.fontStyle);
            CharacterInfo characterInfo = new CharacterInfo();

            char[] arr = message.ToCharArray();

            foreach (char c in arr)
            {
                myFont.GetCharacterInfo(c, out characterInfo, tex.fontSize, tex.fontStyle);
                // Advances are whole pixels and are summed per character with no kerning, so the
                // width is an estimate of the rendered string.
                totalLength += characterInfo.advance;
            }

            return totalLength;
        }

    }
}
