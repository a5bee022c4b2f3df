/*
 * Shows two hotels on the scenic information screen, each with an id, a picture and a row of
 * comma-separated labels. Each label string is split into words, and every word is measured in
 * pixels from its Text component's font and placed left to right with Horizontal spacing, wrapping
 * to a new row shifted by Vertical when the next word would reach Width. Slots 1 and 2 keep
 * separate layout cursors, so their label rows never affect each other.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;
using FensaBex.TaldeTec.View;

namespace TaldeTec
{
    public class TravelHotels : TravelHotelsBase
    {
	    private int _hotelId1;
	    private int _hotelId2;
	    private Image _image1;
	    private Image _image2;

	    private ItemList _labelItemList1;
	    private ItemList _labelItemList2;

	    public float Horizontal;
	    public float Vertical;
	    public float Hight;
	    public float Width;

	    /// <summary>
	    /// Layout cursors for the next word in each slot; reset by SetLabel and advanced by
	    /// DrawLabel.
	    /// </summary>
	    private float _posX1;
	    private float _posY1;
	    private float _posX2;
	    private float _posY2;

	    public override void Awake()
	    {
		    base.Awake();

		    var refs = GetComponent<GameObjectRef>();
		    _image1 = refs["Image1"].GetComponent<Image>();
		    _image2 = refs["Image2"].GetComponent<Image>();

		    _labelItemList1 = refs["Label1"].GetComponent<ItemList>();
		    _labelItemList2 = refs["Label2"].GetComponent<ItemList>();
	    }

	    public void SetHotelId1(int id)
	    {
		    _hotelId1 = id;
	    }
	    
	    public void SetHotelId2(int id)
	    {
		    _hotelId2 = id;
	    }
	    
        public void SetImage1(Texture2D texture)
        {
	        _image1.ChangeImageSprite(texture);
        }
        
        public void SetImage2(Texture2D texture)
        {
	        _image2.ChangeImageSprite(texture);
        }
	    
	    public void SetLabel2(string label)
	    {
		    // An empty string yields one empty word, since Split always returns at least one
		    // element.
		    var strArr = label.Split(',').ToList();
		    _labelItemList2.Reset();
		    // Starting from the origin keeps a new label set from continuing after the previous
		    // one.
		    _posX2 = 0;
		    _posY2 = 0;
		    
		    for (var i=0;i<strArr.Count; i++)
		    {
			    _labelItemList2.Refresh(i,strArr[i],DrawLabel2,true);
		    }
	    }
	    
	    public void SetLabel1(string label)
	    {
		    var strArr = label.Split(',').ToList();
		    _labelItemList1.Reset();
		    _posX1 = 0;
		    _posY1 = 0;
		    for (var i=0;i<strArr.Count; i++)
		    {
			    _labelItemList1.Refresh(i,strArr[i],DrawLabel1,true);
		    }
	    }

	    private void DrawLabel1(string n, GameObject obj)
	    {
		    var text = obj.GetComponent<Text>();
		    var dis = CalculateLengthOfText(n, text);
		    // A word at least as wide as the whole area is skipped, and its object keeps whatever
		    // text and position it had.
		    if (dis >= Width)
		    {
			    return;
		    }

		    // With Width 200 and Horizontal 10, words of 80 and 90 pixels land at x 10 and 100,
		    // leaving the cursor at 190; a next word of 50 gives 190+50+10 = 250, so it wraps to x
		    // 10 on the next row.
		    if (_posX1 + dis + Horizontal >= Width)
		    {
			    _posX1 = 0;
			    _posY1 += Vertical;
		    }

		    obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(_posX1 + Horizontal,_posY1);
		    text.text = n;
		    _posX1 = _posX1 + dis + Horizontal;
	    }
	    
	    private void DrawLabel2(string n, GameObject obj)
	    {
		    var text = obj.GetComponent<Text>();
		    var dis = CalculateLengthOfText(n, text);
		    if (dis >= Width)
		    {
			    return;
		    }

		    if (_posX2 + dis + Horizontal >= Width)
		    {
			    _posX2 = 0;
			    _posY2 += Vertical;
		    }

		    obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(_posX2 + Horizontal,_posY2);
		    text.text = n;
		    _posX2 = _posX2 + dis + Horizontal;
	    }

	    /// <summary>
	    /// Sums glyph advances at the Text's size and style; requesting the characters first makes
	    /// the font hold them, so GetCharacterInfo returns their real advances.
	    /// </summary>
	    private int CalculateLengthOfText(string message,Text tex)
	    {
		    var len = 0;		
		    var f = tex.font;
		    f.RequestCharactersInTexture(message, tex.fontSize, tex.fontStyle);		
		    var c = new CharacterInfo();
		    var values = message.ToCharArray();		
		    foreach (var t in values)
		    {
			    f.GetCharacterInfo(t, out c, tex.fontSize, tex.fontStyle);		
			    len += c.advance;
		    }		
		    return len;
	    }
    }
}
