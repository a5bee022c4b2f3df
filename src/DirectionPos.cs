/*
 * Writes the same place name into up to two text labels, skipping either label left unassigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class DirectionPos : MonoBehaviour
{
    public Text _posName1;
    public Text _posName2;

    //设置文本
    public void SetName(string posName)
    {
        if (_posName1 != null)
        {
            _posName1.text = posName;
        }
        if (_posName2 != null)
        {
            _posName2.text = posName;
        }
    }
}
