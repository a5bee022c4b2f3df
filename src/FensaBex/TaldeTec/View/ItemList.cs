using System;
using System.Collections.Generic;
using UnityEngine;
using FensaBex.Common;

namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// Pool of items cloned from ItemTemplate under its parent; items are reused by index and only
    /// hidden, never removed, by the Reset methods. The GameObject sibling of IrregularItemList.
    /// </summary>
    public class ItemList : MonoBehaviour
    {
        public GameObject ItemTemplate;
        public Action OnFinishCallBack;
        public int Count { get { return mItemList.Count; } }

        public GameObject this[int index]
        {
            get { return mItemList[index]; }
        }

        public List<GameObject> GetItemList()
        {
            return mItemList;
        }

        public void Reset()
        {
            for (int i = 0; i < mItemList.Count; i++)
            {
                mItemList[i].SetActive(false);
            }
        }

        public void ResetByPos()
        {
            for (int i = 0; i < mItemList.Count; i++)
            {
                mItemList[i].transform.IntheScreen(false);
            }
        }

        /// <summary>
        /// Shows the first maxValue items and hides the rest; zero or less hides all.
        /// </summary>
        public void Reset(int maxValue)
        {
            for (int i = 0; i < mItemList.Count; i++)
            {
                mItemList[i].SetActive(i + 1 <= maxValue);
            }
        }

        /// <summary>
        /// Index must be at most Count: only one new item is added per call.
        /// </summary>
        public void Refresh<T>(int index, T data, Action<T, GameObject> draw, bool isActive = true)
        {
            draw(data, GetItem(index, isActive));
            if (index == mItemList.Count - 1)
            {
                OnFinishCallBack?.Invoke();
            }
        }

        /// <summary>
        /// Same as Refresh, with extra data passed on to the draw callback.
        /// </summary>
        public void Refresh<T>(int index, T data, Action<T, GameObject, object[]> draw, bool isActive, params object[] followData)
        {
            Refresh(index, data, (d, item) => draw(d, item, followData), isActive);
        }

        /// <summary>
        /// Same as Refresh, with the index passed to the draw callback.
        /// </summary>
        public void RefreshData<T>(int index, T data, Action<int, T, GameObject> draw, bool isActive = true)
        {
            draw(index, data, GetItem(index, isActive));
            if (index == mItemList.Count - 1)
            {
                OnFinishCallBack?.Invoke();
            }
        }

        private GameObject GetItem(int index, bool isActive)
        {
            if (index < mItemList.Count)
            {
                mItemList[index].SetActive(isActive);
                return mItemList[index];
            }
            GameObject item = Instantiate(ItemTemplate);
            item.SetActive(isActive);
            item.transform.SetParent(ItemTemplate.transform.parent, false);
            mItemList.Add(item);
            return item;
        }

        readonly List<GameObject> mItemList = new List<GameObject>();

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
