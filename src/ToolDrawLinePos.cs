/*
 * Lets a UI element be dragged with the pointer while pausing a linked ScrollRect. Awake hooks the
 * three drag handlers into DragScrollEventListener, and beginning a drag disables the ScrollRect
 * and records a grab offset. Every drag event then moves the element's RectTransform to the
 * pointer's world point plus that offset.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
// 这是一个实现UGUI中拖曳效果的脚本类

public class ToolDrawLinePos : MonoBehaviour
{


    //是否精准拖拽
    [Header("是否精准拖拽")]
    public bool m_isPrecision = false;
    private Vector3 m_offset;
    private RectTransform m_rt;

    public Text Order;
    public ScrollRect ScrollRect;

    void Awake()
    {
        DragScrollEventListener.Get(this.gameObject).OnBeginDragCallback = OnBeginDrag;
        DragScrollEventListener.Get(this.gameObject).OnEndDragCallback = OnEndDrag;
        DragScrollEventListener.Get(this.gameObject).OnDragCallback = OnDrag;
    }

    void Start()
    {
        m_rt = this.gameObject.GetComponent<RectTransform>();
    }

    #region 拖拽事件

    /// <summary>
    /// 拖拽开始
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
        // Disabling the ScrollRect keeps it from scrolling along with this element until OnEndDrag
        // re-enables it.
        ScrollRect.enabled = false;
        // In precision mode the object keeps the point where it was grabbed, while otherwise its
        // pivot jumps to the pointer.
        if (m_isPrecision)
        {
            Vector3 globalMousePos;
            RectTransformUtility.ScreenPointToWorldPointInRectangle(m_rt, eventData.position, eventData.pressEventCamera, out globalMousePos);
            m_offset = transform.position - globalMousePos;
        }
        else
        {
            m_offset = Vector3.zero;
        }
        SetDraggedPosition(eventData);
    }

    /// <summary>
    /// 拖拽中
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
        SetDraggedPosition(eventData);
    }

    /// <summary>
    ///拖拽结束
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        SetDraggedPosition(eventData);
        ScrollRect.enabled = true;
    }
    #endregion
    //根据屏幕坐标设置拖拽物体位置  
    private void SetDraggedPosition(PointerEventData eventData)
    {
        Vector3 globalMousePos;
        // The screen point is projected onto m_rt's plane using the press camera, and if that
        // fails the position is left unchanged.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(m_rt, eventData.position, eventData.pressEventCamera, out globalMousePos))
        {
            m_rt.position = globalMousePos + m_offset;
        }
    }

}
