/*
 * Runs a guide overlay: clicking Rect hides it, clicks the first item of the view's first item
 * group, then runs the optional callback.
 */
using FensaBex.Common;
using UnityEngine;

public class PathKnapsackGuide : uFrame.Kernel.uFrameComponent
{

    public GameObject Rect;
    public TaldeTec.PathKnapsacksView PathKnapsacksView;
    public System.Action callback;
    public void Awake()
    {
        if (Rect != null)
        {
            EventTriggerListener.Get(Rect).OnClick += Rect_Btn;
        }
    }

    private void Rect_Btn(GameObject obj)
    {
        if (PathKnapsacksView!= null && PathKnapsacksView.FirstItemGroup != null)
        {
            // Requires the group to have at least one child with this item view.
            var model = PathKnapsacksView.FirstItemGroup.transform.GetChild(0).GetComponent<TaldeTec.FigureItemView>();
            gameObject.SetActive(false);
            model.Click(null);
            callback?.Invoke();
        }
    }
}
