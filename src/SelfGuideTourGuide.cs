/*
 * Two-step guide overlay: clicking the first guide swaps it for the second, and clicking the
 * second hides the whole overlay.
 */
using FensaBex.Common;
using UnityEngine;

public class SelfGuideTourGuide : MonoBehaviour
{
    [SerializeField]
    private Transform CircleRectBg1;
    [SerializeField]
    private Transform CircleRectBg2;
    [SerializeField]
    private GameObject guide1;
    [SerializeField]
    private GameObject guide2;
    [SerializeField]
    private Transform rectform1;
    [SerializeField]
    private Transform rectform2;
    public void Awake()
    {
        EventTriggerListener.Get(guide1).OnClick += (go) => {
            guide1.SetActive(false);
            guide2.SetActive(true);
        };

        EventTriggerListener.Get(guide2).OnClick += (go) => {
            gameObject.SetActive(false);
        };
    }

    public void SetPos(Transform pos1)
    {
        // Parenting to pos1 and zeroing the local position moves rectform1 onto pos1; SetParent
        // then keeps that world position while moving it under CircleRectBg1.
        rectform1.SetParent(pos1);
        rectform1.localPosition = Vector3.zero;
        rectform1.SetParent(CircleRectBg1.transform);
    }
}
