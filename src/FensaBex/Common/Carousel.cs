/*
 * Drives a horizontally paging ScrollRect. Init turns a child count into one normalized scroll
 * position per page, sizes the view and content, hooks the drag callbacks and can start an
 * auto-advance timer. InitImage fills the page images and the indicator bars, and records the bar
 * objects that MoveToIndex and OnEndDrag move CurBar onto, so it has to run before the timer fires
 * or a drag ends. Buttons, timer ticks and drag releases only set _targetPos and _nowindex; Update
 * then eases the scroll position toward _targetPos each frame unless a drag is under way.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using FensaBex.TaldeTec.View;
using TaldeTec;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FensaBex.Common
{
    /// <summary>
    /// 滚动翻页组件
    /// </summary>
    public class Carousel : MonoBehaviour
    {
        public float CellSizeWidth;
        public float CellSizeHeight;
        public ScrollRect ScrollRect;
        public GameObject ListItem;
        public ItemList ContentItemlist;
        public ItemList BarsItemlist;
        public GameObject CurBar;
        public bool IsClick;

	    
        /// <summary>
        /// Normalized horizontal position of each page, from 0 for the first page to 1 for the
        /// last; an index into this list is the page index used by every other member.
        /// </summary>
        private List<float> _listPageValue = new List<float> { 0 };
	    private List<GameObject> _barObjs;
        public Delegates.NotifierInt OnDragIndexCallBack;
        public float Smooting = 5f;
        
        /// <summary>
        /// 几个宫格算一页
        /// </summary>
        private int _pageCount = 1;
        /// <summary>
        /// Extra normalized distance added in the drag direction on release, so a short swipe can
        /// still reach the neighbouring page.
        /// </summary>
        public float _sensitivity=0.15f;

        private float _pageIndex;
        private bool _isDrag;
        /// <summary>
        /// 目标位置
        /// </summary>
        private float _targetPos;
        private int _nowindex;
        private float  _beginDragPos;
        private float  _endDragPos;
        public Button NextPage;
	    public Button PrePage;

        private Timer _timer;
        public bool IsAutoPlay;

        private Image _clickImage;
        public void Init(int childCount =1)
        {
            _listPageValue = new List<float> { 0 };
	        
            // Integer division runs before the conversion to float, so with _pageCount 1 and
            // childCount 4 this is 3, the number of steps between the first and last page.
            _pageIndex = childCount / _pageCount - 1;
            
	        if (ListItem!=null&&childCount!=0)
	        {
		        //获取Scroll数组价值
		        for (var index = 1f; index <= _pageIndex; index++)
		        {
			        // With _pageIndex 3 this adds 1/3, 2/3 and 1, giving pages at 0, 0.333, 0.667
			        // and 1; a single child adds nothing and leaves only the 0 entry.
			        _listPageValue.Add(index / _pageIndex);
		        }
	        }
			
	        ScrollRect.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, CellSizeWidth);
	        ScrollRect.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, CellSizeHeight);
	        ScrollRect.content.GetComponent<GridLayoutGroup>().cellSize = new Vector2(CellSizeWidth, CellSizeHeight);
	        ScrollRect.content.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, CellSizeWidth * _listPageValue.Count);
	        ScrollRect.content.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,  CellSizeHeight);

	        DragScrollEventListener.Get(ScrollRect.gameObject).OnBeginDragCallback = OnBeginDrag;
	        DragScrollEventListener.Get(ScrollRect.gameObject).OnEndDragCallback = OnEndDrag;

	        if (IsAutoPlay&&childCount>=2)
	        {
		        // A timer from an earlier Init is handed back first, so repeated calls do not keep
		        // several timers advancing the carousel.
		        if (_timer!=null)
		        {
			        TimerManager.Instance.ReturnTimer(_timer);
			        _timer = null;
		        }
		        _timer = TimerManager.Instance.BorrowTimer(5);
				_timer.onTimer+=onTimer;
		        _timer.Play();
	        }
	        _nowindex = 0; _targetPos = 0;
	        ScrollRect.horizontalNormalizedPosition = 0;


        }

        public void OnDestroy()
        {
            if (_timer!=null)
            {
                TimerManager.Instance.ReturnTimer(_timer);
                if (_timer.onTimer!=null)
                {
                    _timer.onTimer -= onTimer;
                }                
            }
        }

        private void onTimer()
        {
            // Running past the last page is wrapped inside MoveToIndex: with four pages, a tick at
            // index 3 asks for 4 and lands on page 0.
            _nowindex++;
            MoveToIndex(_nowindex);
        }

        private void ButtonInit()
	    {
	        if (NextPage!=null)
	        {
	            NextPage.onClick.AddListener(BtnRightGo);
	        }

	        if (PrePage != null)
	        {
	            PrePage.onClick.AddListener(BtnLeftGo);
	        }
	    }
        
		/// <summary>
		/// 左或者右
		/// </summary>
		public void BtnLeftGo()
		{
		    // Clamps at the first page; unlike MoveToIndex it neither moves CurBar nor raises
		    // OnDragIndexCallBack.
		    _nowindex--;
            if (_nowindex<0)
            {
                _nowindex = 0;
            }
		    _targetPos = _listPageValue[_nowindex];
		}
	        
		public void BtnRightGo()
		{
		    _nowindex++;
		    if (_nowindex>=_listPageValue.Count)
		    {
		        _nowindex = _listPageValue.Count - 1;
		    }

            _targetPos = _listPageValue[_nowindex];
		}

        public void InitImage(List<string> images)
        {
	        _barObjs = new List<GameObject>();
            // Both lists are reset so a second call replaces earlier images and bars, and _barObjs
            // is rebuilt from the OnBar callbacks.
            ContentItemlist.Reset();
            BarsItemlist.Reset();
            for (int i = 0; i < images.Count; i++)
            {
                ContentItemlist.Refresh(i,images[i],OnImage,true);
            }

            if (images.Count <= 1)
            {
                CurBar.SetActive(false);
            }
            else
            {
                for (int i = 0; i < images.Count; i++)
                {
                 BarsItemlist.Refresh(i, images[i], OnBar,true);   
                }
             
                // The layout is rebuilt at once so the bars already hold their final positions
                // when CurBar is placed on the first one.
                LayoutRebuilder.ForceRebuildLayoutImmediate(BarsItemlist.rectTransform());
                CurBar.transform.position = BarsItemlist[0].transform.position;
                CurBar.SetActive(true);
            }
            
            
        }
        
        private void OnImage(string data,GameObject goItem)
        {
            // This field is overwritten for every item, so a click reads the sprite from the
            // clicked item itself.
            _clickImage = goItem.GetComponent<Image>();
            if (IsClick)
            {
                // Removing before adding stops a reused item from collecting the same click
                // handler twice.
                EventTriggerListener.Get(goItem).OnClick -= Image_Onclick;
	            EventTriggerListener.Get(goItem).OnClick += Image_Onclick;                
            }
            
            ShowIcon(_clickImage, data);
        }

        private void Image_Onclick(GameObject obj)
        {
            if (IsClick)
            {
	            GuiManager.Instance.Open<ImageShowGui>(obj.GetComponent<Image>().overrideSprite);
            }
        }

        private void OnBar(string data, GameObject goItem)
        {
	        _barObjs.Add(goItem);
	        
        }
        
        /// <summary>
        /// The image is enabled only when its texture arrives, and loads for different items can
        /// finish in any order.
        /// </summary>
        private async void ShowIcon(Image image, string imageName)
	    {
		    var texture2D = await  AssetCacheService.Instance.LoadTexture2DFromServer(imageName);
		    image.enabled = true;
		    UnityUtils.ChangeImageSprite(image, texture2D);
	    }


	    public void MoveToIndex(int index)
	    {
	        // Any index past the last page wraps to 0, which lets the timer loop; the bar lookup
	        // below needs a matching entry in _barObjs from InitImage.
	        if (index>=_listPageValue.Count)
	        {
	            index = 0;
	        }
		    _targetPos = _listPageValue[index];
		    _nowindex = index;
		    _isDrag = false;
	        CurBar.transform.DOMove(_barObjs[_nowindex].transform.position, 0.3f);
		  
		    OnDragIndexCallBack?.Invoke(_nowindex);
	    }

        void Update()
		{
			if (ScrollRect == null) { return; }

            if (!_isDrag)
            {
                // Each frame covers a fraction of the remaining gap: with Smooting 5 and a 0.02 s
                // frame, 10% of the distance to _targetPos, so the motion slows near the page.
                ScrollRect.horizontalNormalizedPosition = Mathf.Lerp(ScrollRect.horizontalNormalizedPosition, _targetPos, Time.deltaTime * Smooting);
            }
		}

		public void OnBeginDrag(PointerEventData eventData) {
			_isDrag = true; Debugger.Log(eventData.delta);
            if (_timer!=null)
            {
                _timer.Stop();                
            }

		    _beginDragPos = ScrollRect.horizontalNormalizedPosition;
        }
        public void OnEndDrag (PointerEventData eventData){
			_isDrag = false;
		    
            _endDragPos = ScrollRect.horizontalNormalizedPosition;
		    
		    // Pushes the release point further in the drag direction, and equal begin and end
		    // positions count as a drag backwards. With pages 0, 0.333, 0.667 and 1 and a
		    // sensitivity of 0.15, a drag from 0 to 0.1 becomes 0.25. That is nearer 0.333, so it
		    // lands on page 1 instead of snapping back to 0.
		    _endDragPos = _endDragPos > _beginDragPos ? _endDragPos + _sensitivity : _endDragPos - _sensitivity;
		    int targettPos = 0;
		    float  distance = Mathf.Abs(_listPageValue[targettPos]- _endDragPos);
		    // Picks the page value nearest the adjusted position; on a tie the lower index wins,
		    // because only a strictly smaller distance replaces the current choice.
		    for (int i = 1; i < _listPageValue.Count;i++)
		    {
                float nextdVluata = Mathf.Abs(_endDragPos - _listPageValue[i]);
                if (nextdVluata < distance)
                {
		            targettPos = i;
		            distance = nextdVluata;
		        }
             
		    }
		    _targetPos = _listPageValue[targettPos];
		    _nowindex = targettPos;
		    
		    // _barObjs is empty when InitImage was given at most one image, so the marker is moved
		    // only when this page has a bar.
		    if (_barObjs.Count > _nowindex)
		    {
		        CurBar.transform.DOLocalMove(_barObjs[_nowindex].transform.localPosition, 0.3f);
		    }
		    if (_timer!=null)
		    {
	            _timer.Play();                  
		    }

		    OnDragIndexCallBack?.Invoke(_nowindex);
		}	
    }
}
