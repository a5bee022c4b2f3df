/*
 * Runs a scenic guide panel that hides itself on the first click of Guide1; Guide2 and Guide3 get
 * no listener.
 */
using FensaBex.Common;
using UnityEngine;

public class ScenicGuide : uFrame.Kernel.uFrameComponent
{
    private int _index;
    private GameObject _guide1;
    private GameObject _guide2;
    private GameObject _guide3;

    void Awake()
    {
        var list = GetComponent<GameObjectRef>();
        _guide1 = list["Guide1"];
        _guide2 = list["Guide2"];
        _guide3 = list["Guide3"];
        EventTriggerListener.Get(_guide1).OnClick += Click_Btn;
    }

    private void Click_Btn(GameObject obj)
    {
        if (_index == 0)
        {
            // _index starts at 0, so only the first click acts.
            _index++;
            gameObject.SetActive(false);
        }
    }
}
