/*
 * Star-rating widget where each star's first child is its lit overlay: a rating n lights stars 0
 * to n-1 and darkens the rest. Clicking a star takes the rating from that star's object name.
 */
using FensaBex.Common;
using UnityEngine;

public class CommentStar : MonoBehaviour
{
    public GameObject[] Stars;
    private int index;

    public void InitStar()
    {
        for (int i = 0; i < Stars.Length; i++)
        {
            EventTriggerListener.Get(Stars[i]).OnClick += Star_OnClick;
            Stars[i].transform.GetChild(0).gameObject.SetActive(false);
        }
    }

    public int GetStar()
    {
        // index holds the rating minus one, so this returns 1 before any SetStar call.
        return index + 1;
    }

    private void Star_OnClick(GameObject obj)
    {
        SetStar(int.Parse(obj.name));
    }

    public void SetStar(int n)
    {
        // Asking for the current rating returns early only once its stars are already drawn.
        if (n - 1 == index && index >= 0 && index < Stars.Length
            && Stars[index].transform.GetChild(0).gameObject.activeSelf)
        {
            return;
        }
        // Example: n = 3 gives index 2, lighting stars 0, 1 and 2.
        index = n - 1;
        for (int i = 0; i < Stars.Length; i++)
        {
            if (i > index)
            {
                Stars[i].transform.GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                Stars[i].transform.GetChild(0).gameObject.SetActive(true);
            }
        }
    }
}
