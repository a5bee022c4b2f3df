/*
 * Looks up named objects of a UI. The indexer first searches the serialized name/object list in
 * order and takes the first entry whose name matches and whose object still exists. It then falls
 * back to transform.Find, and when neither finds the key it logs an error and returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// 界面引用表：按名称取出界面上的子物体（refs["Name"]）
    /// A key missing from the list falls back to the child of that name.
    /// </summary>
    public class GameObjectRef : MonoBehaviour
    {
        [Serializable]
        public class RefItem
        {
            public string name;
            public GameObject gameObject;
        }

        [SerializeField]
        private List<RefItem> refs = new List<RefItem>();

        public GameObject this[string key]
        {
            get
            {
                foreach (var item in refs)
                {
                    // An entry whose object was destroyed compares equal to null and is skipped,
                    // so a later entry or the child lookup can still answer.
                    if (item.name == key && item.gameObject != null)
                    {
                        return item.gameObject;
                    }
                }

                // transform.Find accepts a slash-separated path such as "Panel/Button" below this
                // object. A plain name matches only an immediate child.
                var child = transform.Find(key);
                if (child == null)
                {
                    Debugger.LogError(string.Format("{0} 上找不到引用 {1}", name, key));
                    return null;
                }
                return child.gameObject;
            }
        }
    }
}
