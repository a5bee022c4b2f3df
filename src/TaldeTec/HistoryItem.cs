/*
 * A clickable text chip whose background and parent rectangles widen to fit their text. A click on
 * the object reaches the assignable OnClick, and ResetSize must run after Content.text is set so
 * Size reports the new width.
 */
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;
using uFrame.Kernel;

namespace TaldeTec
{
	public class HistoryItem : uFrameComponent
	{
		public RectTransform RectTransform;
		
		[SerializeField]
		private RectTransform _parentRect;
	
		public Text Content;
		[SerializeField]
		private RectTransform _bgRectTransform;

		public Vector2 Size
		{
			get{
				return _bgRectTransform.sizeDelta;
			}
		}

		private const float WidthDelta = 80f;

		public System.Action OnClick;
	
		private void Awake()
		{
			RectTransform = GetComponent<RectTransform>();
			EventTriggerListener.Get(gameObject).OnClick +=
				(o) =>
				{
					if (OnClick != null)
					{
						OnClick();
					}
				};
		}
		
		/// <summary>
		/// Width becomes the text's preferred width plus 80 (120 gives 200) and the height is kept.
		/// </summary>
		public void ResetSize()
		{
			var width = Content.preferredWidth;
			var size = _bgRectTransform.sizeDelta;
			size.x = WidthDelta + width;
			_bgRectTransform.sizeDelta = size;
			_parentRect.sizeDelta = size;
		}
	}
}
