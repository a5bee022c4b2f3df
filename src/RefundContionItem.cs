/*
 * Exposes a toggle with its condition text and a read-only view of the toggle's state.
 */
using UnityEngine;
using FensaBex.Common;
using TaldeTec;
using UniRx;
using UnityEngine.UI;

public class RefundContionItem : MonoBehaviour {
    public Toggle Toggle;
    public Text Condition;
    public bool Ison{
        get { return Toggle.isOn; }
    }
}
