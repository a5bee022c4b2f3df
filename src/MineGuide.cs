/*
 * Runs a click-through guide panel: each click on the background advances a step counter, hiding
 * guide objects and finally the whole panel.
 */
using FensaBex.Common;
using UnityEngine;

public class MineGuide : uFrame.Kernel.uFrameComponent
{
    private int index;
    private GameObject guide1;
    private GameObject guide2;

    void Awake()
    {
        var list = GetComponent<GameObjectRef>();
        guide1 = list["Guide1"];
        guide2 = list["Guide2"];
        EventTriggerListener.Get(list["ClickBg"]).OnClick += Click_Btn; 

        guide1.SetActive(false);
        guide2.SetActive(true);
        // Starting at 1, the first click takes the second branch and closes the panel; after that,
        // clicks change nothing.
        index = 1;
    }

    private void Click_Btn(GameObject obj)
    {
        if (index == 0)
        {
            index++;
            guide1.SetActive(false);
            guide2.SetActive(true);
        }
        else if (index == 1)
        {
            index++;
            guide2.SetActive(false);
            gameObject.SetActive(false);
        }
    }
}
