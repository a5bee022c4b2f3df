/*
 * Table cell that holds a list of figure item views.
 */
using System.Collections.Generic;
using FensaBex.Common;
using UnityEngine;

namespace TaldeTec
{
    public class CardItemGroup : IrregularTableViewCell
    {
        public List<FigureItemView> Items;
    }
}
