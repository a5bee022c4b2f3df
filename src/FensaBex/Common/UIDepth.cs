/*
 * Applies order once in Start. For UI it adds a Canvas if none is present and sets overrideSorting
 * with order as the sorting order; otherwise it writes order to every child Renderer. SetOrder
 * only stores the value, so it takes effect only if called before Start.
 */
using UnityEngine;

namespace FensaBex.Common
{
    public class UIDepth : MonoBehaviour
    {
       
        public int order;

        public bool isUI = true;

        void Start()
        {
            UpdateOrder();
        }

        public void SetOrder(int order)
        {
            this.order = order;
        }

        void UpdateOrder()
        {
            if (isUI)
            {
                //隔离
                var canvas = GetComponent<Canvas>();
                if (canvas == null)
                {
                    canvas = gameObject.AddComponent<Canvas>();
                }
                canvas.overrideSorting = true;
                canvas.sortingOrder = order;
            }
            else
            {
                var renders = GetComponentsInChildren<Renderer>();
                for (int i = 0; i < renders.Length; i++)
                {
                    renders[i].sortingOrder = order;
                }
            }
        }

    }
}
