/*
 * Gathers the SpriteRenderer of each direct child at Start and tints one of them, chosen by index,
 * white with the given alpha.
 */
using System.Collections.Generic;
using UnityEngine;

public class DisplayDateNum : MonoBehaviour
{
    public List<SpriteRenderer> spriteRenderers=new List<SpriteRenderer>();
    void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            spriteRenderers.Add(transform.GetChild(i).GetComponent<SpriteRenderer>());
        }
    }

    /// <summary>
    /// num indexes the child order collected in Start; the RGB is always white and only alpha
    /// varies.
    /// </summary>
    public void ChangeColor(int num, float alpha)
    {
        spriteRenderers[num].color = new Color(1, 1, 1, alpha);
    }
}
