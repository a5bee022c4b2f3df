/*
 * Controls the alpha of sprite groups for a date display, with one DisplayDateNum per group and
 * indexes passed straight through to that group.
 */
using System.Collections.Generic;
using UnityEngine;

public class DisplayDate : MonoBehaviour {
    public List<DisplayDateNum> diaplayDateNums = new List<DisplayDateNum>();

    void Start(){
    }

    /// <summary>
    /// Sets alpha 0 on every sprite of every group. Groups whose lists are still empty, because
    /// their Start has not run, are skipped.
    /// </summary>
    public void Reset()
    {
        for (int i = 0; i < diaplayDateNums.Count; i++)
        {
            for (int j = 0; j < diaplayDateNums[i].spriteRenderers.Count; j++)
            {
                OnDisplayNum(i, j, 0);
            }
        }
    }
    public void OnDisplayNum(int order,int num,float aphla)
    {
        diaplayDateNums[order].ChangeColor(num, aphla);
    }
}
