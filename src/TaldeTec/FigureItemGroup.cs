/*
 * Slots of one table row. JourneyFigureGui fills slot j of row i with figure i*3+j.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class FigureItemGroup : MonoBehaviour
    {
        public List<JourneyFigureItem> Items;

    }
}
