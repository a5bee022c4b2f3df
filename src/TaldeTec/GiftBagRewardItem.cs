/*
 * Holds the name, count and icon widgets that ActivityShowGui fills for each reward row.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
#pragma warning disable 0649
    public class GiftBagRewardItem : MonoBehaviour
    {
        public Text ItemName;
        public Text Count;
        public Image Icon;
    }
}
