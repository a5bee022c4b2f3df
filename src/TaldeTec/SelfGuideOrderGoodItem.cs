/*
 * A table cell that only exposes an icon and three text fields to be assigned in the inspector.
 */
using DG.Tweening;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class SelfGuideOrderGoodItem : IrregularTableViewCell
    {
        public RawImage Icon;
        public Text PriceText;
        public Text NameText;
        public Text SumText;
    }
}
