/*
 * Keeps at most one point-behaviour component per ItemCellType on this object, found or added on
 * first request and cached. SetItem enables the requested one and activates its MyObj. It then
 * disables the other cached types and deactivates their MyObj, so only one kind of point shows at
 * a time.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FensaBex.TaldeTec.View
{
    public class MapPosStateItem : MonoBehaviour
    {
        public enum ItemCellType
        {
            ItemExplore,    //探索点
            ItemPlace,      //当前位置
            ItemPublicPlace,//公共设施
            ItemSite        //站点
        }

        /// <summary>
        /// Each type is added once and reused on later calls, so GetComponent/AddComponent runs
        /// only on the first request for that type.
        /// </summary>
        private readonly Dictionary<ItemCellType, ItemPointBase> _itemMap = new Dictionary<ItemCellType, ItemPointBase>();

        public ItemPointBase SetItem(ItemCellType type)
        {
            if (!_itemMap.ContainsKey(type))
            {
                // A value outside the four cases leaves pointBase null; that null is cached and
                // the enable step below skips it.
                ItemPointBase pointBase=null;
                switch (type)
                {
                    case ItemCellType.ItemExplore:
                        pointBase = GetComponent<ItemExplore>();
                        if (pointBase == null)
                        {
                            pointBase = gameObject.AddComponent<ItemExplore>();
                        }
                        break;
                    case ItemCellType.ItemPlace:
                        pointBase = GetComponent<ItemPlace>();
                        if (pointBase == null)
                        {
                            pointBase = gameObject.AddComponent<ItemPlace>();
                        }
                        break;
                    case ItemCellType.ItemPublicPlace:
                        pointBase = GetComponent<ItemPublicPlace>();
                        if (pointBase == null)
                        {
                            pointBase = gameObject.AddComponent<ItemPublicPlace>();
                        }
                        break;
                    case ItemCellType.ItemSite:
                        pointBase = GetComponent<ItemSite>();
                        if (pointBase == null)
                        {
                            pointBase = gameObject.AddComponent<ItemSite>();
                        }
                        break;
                }
                _itemMap.Add(type,pointBase);
            }

            if (_itemMap[type]!=null)
            {
                _itemMap[type].enabled = true;
                if (_itemMap[type].MyObj!=null)
                {
                    _itemMap[type].MyObj.SetActive(true);
                }
            }
            
            // Visits the other three types by stepping the enum value modulo 4. For example,
            // ItemPlace (1) visits 2, 3 and 0, so every type except the requested one is hidden.
            var curmaxLenth = (int) type;
            for (var i = 0; i < 3; i++)
            {
                curmaxLenth += 1;
                var k = (ItemCellType) (curmaxLenth % 4);
                if (!_itemMap.ContainsKey(k)) continue;
                _itemMap[k].enabled = false;
                if (_itemMap[k].MyObj != null) _itemMap[k].MyObj.SetActive(false);
            }

            return _itemMap[type];
        }
    }
}
