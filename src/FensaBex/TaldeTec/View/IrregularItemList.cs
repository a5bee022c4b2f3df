/*
 * Keeps a growing pool of cells cloned from ItemTemplate so a list can be redrawn without
 * recreating rows. Callers call Refresh once per data index: an existing cell at that index is
 * reactivated and redrawn, otherwise a new clone is parented beside the template and appended.
 * Because a new clone is appended at the end, indexes must arrive in order from 0 for it to land
 * at its index. The Reset overloads hide all cells, cells past a data count, or cells past a
 * maximum, while ResetDestroy empties the pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FensaBex.Common;

using TaldeTec;

namespace FensaBex.TaldeTec.View
{
    public class IrregularItemList : MonoBehaviour
    {
        public IrregularTableViewCell ItemTemplate;
        public Action OnFinishCallBack;
        public int Count { get { return mItemList.Count; } }

        public IrregularTableViewCell this[int index]
        {
            get { return mItemList[index]; }
        }
        public void Reset()
        {
            for (int i = 0; i < mItemList.Count; i++)
            {
                mItemList[i].gameObject.SetActive(false);
            }
        }

        public void ResetByPos()
        {
            for (int i = 0; i < mItemList.Count; i++)
            {
                mItemList[i].transform.IntheScreen(false);
            }
        }

        public void ResetByDataCount(int dataCount)
        {
            for (int i = dataCount; i < mItemList.Count; i++)
            {
                mItemList[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Keeps the first maxValue cells active and hides the rest; with maxValue 3, cells 0 to 2
        /// show.
        /// </summary>
        public void Reset(int maxValue)
        {
            for (int i = 0; i < mItemList.Count; i++)
            {
                mItemList[i].gameObject.SetActive(i + 1 <= maxValue);
            }
        }

        public void ResetDestroy()
        {
            // Walks from the last cell down to the first, destroying each at once, then clears the
            // list.
            for (int i = mItemList.Count; i > 0; i--)
            {
                DestroyImmediate(mItemList[i - 1].gameObject);
            }
            mItemList.Clear();
        }
        
        public void Refresh<T>(int index, T data, Action<T,IrregularTableViewCell> draw, bool isActive = true )
        {
            if (mItemList == null)
                return;

            if (index < mItemList.Count)
            {
                mItemList[index].gameObject.SetActive(isActive);
                draw(data, mItemList[index]);
            }
            else
            {
                IrregularTableViewCell cell = Instantiate(ItemTemplate).GetComponent<IrregularTableViewCell>();
                cell.gameObject.SetActive(isActive);
                cell.transform.SetParent(ItemTemplate.transform.parent, false);                
                mItemList.Add(cell);
                draw(data, cell);
            }

            // Fires only when the refreshed index is the last pooled cell, so if the pool holds
            // more cells than the current data, the callback waits until that last cell is
            // refreshed.
            if(index == mItemList.Count-1)
            {
                OnFinishCallBack?.Invoke();
            }
        }
        
        readonly List<IrregularTableViewCell> mItemList = new List<IrregularTableViewCell>();

        private void OnDestroy()
        {
            foreach (var item in mItemList)
            {
                Destroy(item);
            }
            mItemList.Clear();
        }
    }
}
