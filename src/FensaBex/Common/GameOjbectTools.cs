/*
 * Loads scene objects by name through ResourceUtils and keeps some of them in a static cache keyed
 * by name, so a repeated request returns the cached instance instead of loading again. Each loader
 * first asks ExistReourseGameObject, which also trims the cache. Only on a miss does it await the
 * prefab, parent it, place it and set its active state. Keys holds the cached names in insertion
 * order next to objs, and the two are changed together so that the oldest entry can be evicted
 * first. The cache is static and shared by every caller.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;
using UniRx;
using UnityEngine.EventSystems;
using System.Threading.Tasks;
namespace FensaBex.Common
{
    public static class GameOjbectTools
    {
        /// <summary>
        /// Cached names in the order they were added; index 0 is the next one
        /// CheckResourceCountLimit evicts.
        /// </summary>
        static readonly List<string> Keys = new List<string>();
        /// <summary>
        /// Name-to-instance cache. A hit returns the stored object without re-parenting, moving or
        /// activating it, so parent, pos and isActive are ignored on a hit.
        /// </summary>
        static Dictionary<string, GameObject> objs = new Dictionary<string, GameObject>();
      
        /// <summary>
        /// Local-position loader. On a miss it loads with SetPrefab, sets localPosition relative to
        /// parent and caches the result under name. A failed load returns null and caches nothing.
        /// </summary>
        public static async Task<GameObject> RourseGameObjectLocal(string name,Transform parent,Vector3 pos,bool isActive = true)
        {
            var gameObj = ExistReourseGameObject(name);
            if (gameObj == null)
            {
                gameObj = await ResourceUtils.SetPrefab(name);
                if (gameObj == null)
                {
                    return null;
                }

                gameObj.transform.SetParent(parent, false);
                gameObj.transform.localPosition = pos;
                gameObj.SetActive(isActive);

                // Guards the Add, which would throw on a duplicate key if another call cached the
                // same name while this load was awaited.
                if (!objs.ContainsKey(name))
                {
                    Keys.Add(name);
                    objs.Add(name, gameObj);
                }
                      
                return gameObj;
            }
            return gameObj;
        }

        /// <summary>
        /// 获取游戏场景对象
        /// </summary>
        /// <param name="assetName">资源名</param>
        /// <param name="name">对象名</param>
        /// <param name="parent">节点</param>
        /// <param name="pos">本地坐标</param>
        /// <returns></returns>
        public static async Task<GameObject> ResourseGameObjectArea(string assetName, string name, Transform parent, Vector3 pos, bool isActive = true)
        {
            var gameObj = ExistReourseGameObject(name);
            if (gameObj == null)
            {
                // assetName picks what is loaded, while name is the cache key, so loads of
                // different assets under the same name share one cache slot.
                gameObj = await ResourceUtils.SetAreaPrefab(assetName, name);
                if (gameObj == null)
                {
                    return null;
                }
                    
                gameObj.transform.SetParent(parent, false);
                gameObj.transform.localPosition = pos;
                gameObj.SetActive(isActive);
                if (!objs.ContainsKey(name))
                {
                    Keys.Add(name);
                    objs.Add(name, gameObj);
                }
                    
                return gameObj;
            }
            return gameObj;
        }

        /// <summary>
        /// 获取游戏场景对象
        /// </summary>
        /// <param name="name">资源名</param>
        /// <param name="parent">节点</param>
        /// <param name="pos">世界坐标</param>
        /// <returns></returns>
        public static async Task<GameObject> RourseGameObject(string name, Transform parent, Vector3 pos, bool isActive = true)
        {
            var gameObj = ExistReourseGameObject(name);
            if (gameObj == null)
            {
                gameObj = await ResourceUtils.SetPrefab(name);
                if (gameObj == null)
                {
                    return null;
                }

                gameObj.transform.SetParent(parent,false);
                // Here pos is applied as a world position. This method does not add the object to
                // the cache, so later calls with the same name load again unless another loader
                // cached it.
                gameObj.transform.position = pos;
                gameObj.SetActive(isActive);
                return gameObj;
            }
            return gameObj;
        }
        /// <summary>
        /// 获取游戏场景对象
        /// </summary>
        /// <param name="name"></param>
        /// <param name="parent"></param>
        /// <param name="isActive"></param>
        /// <returns></returns>
        public static async Task<GameObject> RourseGameObjectDefault(string name, Transform parent, bool isActive = true)
        {
            var gameObj = ExistReourseGameObject(name);
            if (gameObj == null)
            {
                gameObj = await ResourceUtils.SetPrefab(name);
                if (gameObj == null)
                {
                    return null;
                }

                // No position is set, so the object keeps the prefab's local transform under
                // parent. Like RourseGameObject, this method does not cache the result.
                gameObj.transform.SetParent(parent, false);
                gameObj.SetActive(isActive);
                return gameObj;
            }
            return gameObj;

        }
        /// <summary>
        /// 判断存在对象
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static GameObject ExistReourseGameObject(string obj)
        {
            // Eviction runs before the lookup. With 16 cached names, a lookup first destroys the
            // oldest entry and then misses if that was the name asked for.
            CheckResourceCountLimit();
            if (objs != null)
            {
                // Linear scan with ordinal string equality; a null name matches nothing and
                // returns null.
                foreach (var item in objs.Keys)
                {
                    if (obj == item)
                    {
                        return objs[item];
                    }
                }
            }
            return null;

        }

        /// <summary>
        /// 删除对象资源
        /// </summary>
        /// <param name="obj"></param>
        public static void RemoveReourseGameObject(string obj)
        {
            if (objs != null)
            {
                foreach (var item in objs.Keys)
                {
                    // obj must not be null while anything is cached, since Equals is called on it.
                    // The break leaves the loop right after the dictionary changes, before the
                    // enumerator advances again.
                    if (obj.Equals(item))
                    {
                        Keys.Remove(obj);
                        // Only forgets the entry; the GameObject stays alive and belongs to the
                        // caller.
                        objs.Remove(obj);
                        break;
                    }
                }
            }

        }
        /// <summary>
        /// 释放资源
        /// </summary>
        static void CheckResourceCountLimit()
        {
            // Acts only above 15 entries and evicts one entry per call. For example, 16 entries
            // drop to 15 on the next lookup, and the evicted object is destroyed.
            if (objs != null && objs.Count > 15)
            {
                var key = Keys[0];
                if (objs.ContainsKey(key))
                {
                    var returnValue = objs[key];
                    Keys.RemoveAt(0);
                    objs.Remove(key);
                    UnityEngine.Object.Destroy(returnValue.gameObject);
                }
                
            }
        }
        /// <summary>
        /// 删除所有对象资源
        /// </summary>
        public static void RemoveAllReourseGameObject()
        {
            if (objs != null)
            {
                // Empties both collections without destroying the cached objects.
                Keys.Clear();
                objs.Clear();
            }
        }

    }

}
