/*
 * Holds a table row's data index and an isOpen flag; TableViewSection flips the flag on click and
 * uses it to lay out section panels.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using static FensaBex.Common.Delegates;

namespace FensaBex.Common
{
    /// <summary>
    /// TableView的ITable
    /// </summary>
    [DisallowMultipleComponent]
    public class TableViewItem : MonoBehaviour {
        private int index;
        public int Index { get { return index; } set { index = value; } }
        public bool isOpen = false;
    }
}
