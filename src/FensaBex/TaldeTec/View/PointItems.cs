/*
 * Keeps map points in four lists (explore points, places, public places and sites) and builds the
 * list to draw from them. Each AddItems call replaces its category, or for public places only the
 * type group, and stamps each item with the map level, the place type and a residency rule. It
 * then drops the hidden items from all lists. GetDisplayList merges explore points with places and
 * public places at the same map position, so a shared spot shows once, in explore style.
 * ResInfoType decides visibility: 0 means shown, 1 means hidden at this level, and 2 is removed
 * only by ResetOutBaseByAdd.
 */
using FensaBex.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TaldeTec;
using uFrame.Kernel;
using FensaBex.TaldeTec;
using uFrame.MVVM;

namespace FensaBex.TaldeTec.View
{
    //对检索中的四种数据类型进行合并，只显示监察出的 数据点
    public class PointItems
    {
        private List<PlaceItem> mPlaceItems { get; set; } //驿站数据
        private List<ExploreItem> mExploreItems { get; set; } //探索点数据
        private List<PublicItem> mPublicPlaceItems { get; set; } //公共交通数据
        private List<SiteItem> mSiteItems { get; set; } //景点数据

        /// <summary>
        /// Each constructor fills one category through the matching AddItems; the other lists stay
        /// null until their own AddItems is called.
        /// </summary>
        public PointItems(List<PlaceItem> placeItems, int mapLvl)
        {
            AddItems(placeItems, mapLvl);
        }

        public PointItems(List<ExploreItem> exploreItems, int mapLvl)
        {
            AddItems(exploreItems, mapLvl);
        }

        /// <summary>
        /// The public constructor defaults to Accommodation when no type is given.
        /// </summary>
        public PointItems(List<PublicItem> publicPlaces, int mapLvl, PlaceType placeType = PlaceType.Accommodation)
        {
            AddItems(publicPlaces, mapLvl, placeType);
        }

        public PointItems(List<SiteItem> siteItems, int mapLvl)
        {
            AddItems(siteItems, mapLvl);
        }

        //添加数据 驿站数据
        public void AddItems(List<PlaceItem> placeItems, int mapLvl)
        {
            // Place data replaces the whole list. The new items are stamped as Place at this map
            // level. The ResetOutBase call after adding then removes every item in all four lists
            // whose ResInfoType is 1, not only the new ones.
            if (mPlaceItems == null)
            {
                mPlaceItems = new List<PlaceItem>();
            }
            else
            {
                mPlaceItems.Clear();
            }
            SetType(placeItems, mapLvl, PlaceType.Place);
            mPlaceItems.AddRange(placeItems);

            //清除集合
            ResetOutBase();
        }

        //添加数据 探索点数据
        public void AddItems(List<ExploreItem> exploreItems, int mapLvl)
        {
            // Same replace-and-filter flow as places, with items stamped as Find. Explore items
            // get a Resident rule, so the filter never removes them.
            if (mExploreItems == null)
            {
                mExploreItems = new List<ExploreItem>();
            }
            else
            {
                mExploreItems.Clear();
            }

            SetType(exploreItems, mapLvl, PlaceType.Find);
            mExploreItems.AddRange(exploreItems);

            //清除集合
            ResetOutBase();
        }

        //添加数据 公共数据
        public void AddItems(List<PublicItem> publicPlaces, int mapLvl, PlaceType placeType = PlaceType.Accommodation)
        {

            // Unlike the other categories, the public list is not cleared here. ResetPublicByType
            // removes only the group that the incoming type belongs to, so adding Toilet items
            // keeps the Traffic and Accommodation ones.
            if (mPublicPlaceItems == null)
            {
                mPublicPlaceItems = new List<PublicItem>();
            }
            // Stamping happens before the group removal. The incoming list is not yet in
            // mPublicPlaceItems, so only older entries are removed.
            SetType(publicPlaces, mapLvl, placeType);

            //重置公用数据
            ResetPublicByType(placeType);

            mPublicPlaceItems.AddRange(publicPlaces);

            //清除集合
            ResetOutBase();
        }

        //添加数据 景点
        public void AddItems(List<SiteItem> siteItems, int mapLvl)
        {
            // Site items get lvl "2,3,4", so after ResetOutBase they stay at map levels 1 to 3 and
            // are dropped at any other level.
            if (mSiteItems == null)
            {
                mSiteItems = new List<SiteItem>();
            }
            else
            {
                mSiteItems.Clear();
            }

            SetType(siteItems, mapLvl, PlaceType.Site);
            mSiteItems.AddRange(siteItems);

            //清除集合
            ResetOutBase();
        }

        //公共数据类型清除
        private void ResetPublicByType(PlaceType placeType)
        {
            // Traffic, Toilet and PublicPlaceSite each replace only their own entries; every other
            // category replaces everything except these three, which share this one list.
            if (placeType == PlaceType.Traffic)
            {
                // Walking from the end keeps the indices of unvisited entries valid after
                // RemoveAt.
                for (int i = mPublicPlaceItems.Count; i > 0; i--)
                {
                    if (mPublicPlaceItems[i - 1].placeType == PlaceType.Traffic)
                    {
                        mPublicPlaceItems.RemoveAt(i - 1);
                    }
                }
            }
            else if (placeType == PlaceType.Toilet || placeType == PlaceType.PublicPlaceSite)
            {
                for (int i = mPublicPlaceItems.Count; i > 0; i--)
                {
                    if (mPublicPlaceItems[i - 1].placeType == placeType)
                    {
                        mPublicPlaceItems.RemoveAt(i - 1);
                    }
                }
            }
            else
            {
                // Example: the list holds Traffic, Cate and Hot; adding Cate removes Cate and Hot
                // and keeps Traffic, so all the other types replace each other as one group.
                for (int i = mPublicPlaceItems.Count; i > 0; i--)
                {
                    var publicItem = mPublicPlaceItems[i - 1];
                    if (publicItem.placeType != PlaceType.Traffic && publicItem.placeType != PlaceType.Toilet && publicItem.placeType != PlaceType.PublicPlaceSite)
                    {
                        mPublicPlaceItems.RemoveAt(i - 1);
                    }
                }
            }
        }

        //添加数据类型
        public void SetType<T>(List<T> pointItems, int mapLvl, PlaceType placeType) where T : PointItem
        {
            // Null or empty input is skipped. The type is set before SetGetResInfo because
            // PublicItem chooses its rule from placeType.
            if (pointItems != null && pointItems.Count > 0)
            {
                for (int i = 0; i < pointItems.Count; i++)
                {
                    pointItems[i].SetMapLvl(mapLvl);
                    pointItems[i].SetPlaceType(placeType);
                    pointItems[i].SetGetResInfo();
                }
            }
        }

        //重置所有的数据集合
        public void Reset()
        {
            // Clears all four lists but keeps the list objects; null lists stay null.
            if (mExploreItems != null && mExploreItems.Count > 0)
            {
                mExploreItems.Clear();
            }
            if (mPlaceItems != null && mPlaceItems.Count > 0)
            {
                mPlaceItems.Clear();
            }
            if (mPublicPlaceItems != null && mPublicPlaceItems.Count > 0)
            {
                mPublicPlaceItems.Clear();
            }
            if (mSiteItems != null && mSiteItems.Count > 0)
            {
                mSiteItems.Clear();
            }
        }

        //重置出有资源人物的数据集合
        public void ResetOutBase()
        {
            //探索点单个数据 进行清除
            ClearFindItems();
            //驿站数据进行清除
            ClearPlaceItems();
            //提供设置
            ClearPublicPlaceItems();
            // Removes from every list the items with ResInfoType 1. ResInfoType is computed on
            // each read from the mapLvl stored on the item.
            ClearSiteItems();
        }

        //在ResetOutbase的基础上加入永久缺失的资源点
        public void ResetOutBaseByAdd()
        {
            //探索点单个数据 进行清除
            ClearFindItems(true);
            //驿站数据进行清除
            ClearPlaceItems(true);
            //提供设置
            ClearPublicPlaceItems(true);
            // Like ResetOutBase, but also removes items with ResInfoType 2, the None rule used by
            // public types other than Traffic, Toilet and PublicPlaceSite.
            ClearSiteItems(true);
        }

        //探索点单个数据 进行清除  true增加永久缺失的资源点
        private void ClearFindItems(bool clear = false)
        {
            // The type is read once per item. Since 1 and 2 exclude each other, an item is removed
            // at most once per step, and the backward walk keeps the index valid.
            if (mExploreItems != null && mExploreItems.Count > 0)
            {
                for (int i = mExploreItems.Count; i > 0; i--)
                {
                    var resInfoType = mExploreItems[i - 1].ResInfoType;
                    if (resInfoType == 1)
                    {
                        mExploreItems.RemoveAt(i - 1);
                    }
                    if (clear)
                    {
                        if (resInfoType == 2)
                        {
                            mExploreItems.RemoveAt(i - 1);
                        }
                    }

                }
            }
        }

        //驿站数据进行清除 true增加永久缺失的资源点
        private void ClearPlaceItems(bool clear = false)
        {
            // Same rule as the explore list: 1 is always removed, and 2 only when clear is true.
            if (mPlaceItems != null && mPlaceItems.Count > 0)
            {
                for (int i = mPlaceItems.Count; i > 0; i--)
                {
                    var resInfoType = mPlaceItems[i - 1].ResInfoType;
                    if (resInfoType == 1)
                    {
                        mPlaceItems.RemoveAt(i - 1);
                    }
                    if (clear)
                    {
                        if (resInfoType == 2)
                        {
                            mPlaceItems.RemoveAt(i - 1);
                        }
                    }
                }
            }
        }

        //公共资源进行清除 true增加永久缺失的资源点
        private void ClearPublicPlaceItems(bool clear = false)
        {
            if (mPublicPlaceItems != null && mPublicPlaceItems.Count > 0)
            {
                for (int i = mPublicPlaceItems.Count; i > 0; i--)
                {
                    var resInfoType = mPublicPlaceItems[i - 1].ResInfoType;
                    if (resInfoType == 1)
                    {
                        mPublicPlaceItems.RemoveAt(i - 1);
                    }
                    if (clear)
                    {
                        if (resInfoType == 2)
                        {
                            mPublicPlaceItems.RemoveAt(i - 1);
                        }
                    }
                }
            }
        }

        //资源行人物的数据集合清除 true增加永久缺失的资源点
        private void ClearSiteItems(bool clear = false)
        {
            if (mSiteItems != null && mSiteItems.Count > 0)
            {
                for (int i = mSiteItems.Count; i > 0; i--)
                {
                    var resInfoType = mSiteItems[i - 1].ResInfoType;
                    if (resInfoType == 1)
                    {
                        mSiteItems.RemoveAt(i - 1);
                    }
                    if (clear)
                    {
                        if (resInfoType == 2)
                        {
                            mSiteItems.RemoveAt(i - 1);
                        }
                    }
                }
            }
        }

        //获取所有的数据 
        public List<PointItem> GetAllList()
        {
            // Copies explore, place and public items in that order, without merging or level
            // filtering; site items are not included.
            List<PointItem> pointItems = new List<PointItem>();
            if (mExploreItems != null && mExploreItems.Count > 0)
            {
                pointItems.AddRange(mExploreItems);
            }
            if (mPlaceItems != null && mPlaceItems.Count > 0)
            {
                pointItems.AddRange(mPlaceItems);
            }
            if (mPublicPlaceItems != null && mPublicPlaceItems.Count > 0)
            {
                pointItems.AddRange(mPublicPlaceItems);
            }
            return pointItems;
        }

        //获取显示的数据 甄别数据 进行 最后的显示 对用资源和不用资源的数据进行判断
        //合并显示的数据 
        public List<PointItem> GetDisplayList()
        {
            //最终合并显示
            //进行合并之前先判断 当次的日志是否判断合并和替换 资源可用的数据类型 比如探索点
            //针对placeItems进行合并
            List<PointItem> pointItems = new List<PointItem>();
            // Explore items go in unchanged. Their otherPlaceType and dataDto are updated by the
            // merges below, and the popup reads them for its sub-type icon.
            if (mExploreItems != null && mExploreItems.Count > 0)
            {
                pointItems.AddRange(mExploreItems);
            }
            // Unlike the explore block, the place and public blocks run even when the list is
            // empty, so the merge still resets otherPlaceType on every explore item.
            if (mPlaceItems != null)
            {
                // MergePoint returns a copy without the places that an explore point covers and
                // sets otherPlaceType on the explore items; mPlaceItems keeps them all.
                List<PlaceItem> placeItems = MergePoint(mPlaceItems);  //合并内容
                // Drops items with ResInfoType 1 from the merged copy; items with 2 stay.
                placeItems = AddResPlaceItems(placeItems);   //增加含有次等级的NOPermanent资源本应为临时性的缺失资源类型（按钮）
                if (placeItems.Count > 0)
                {
                    pointItems.AddRange(placeItems);
                }
                
            }
            if (mPublicPlaceItems != null)
            {
                // Must run after the place merge: this pass keeps a place match set above and
                // resets any other style to Find before checking again.
                List<PublicItem> publicItems = MergePoint(mPublicPlaceItems);
                // Public items with ResInfoType 2 also survive this filter; only ResetOutBaseByAdd
                // removes them from the stored list.
                publicItems = AddResPublicItems(publicItems);   //增加含有次等级的NOPermanent资源本应为临时性的缺失资源类型（按钮）
                if (publicItems.Count > 0)
                {
                    pointItems.AddRange(publicItems);
                }
            }
            // Sites are appended last and are not merged with explore points.
            if (mSiteItems != null && mSiteItems.Count > 0)
            {
                pointItems.AddRange(mSiteItems);
            }
            return pointItems;
        }
        //合并显示数据 placeItems  驿站
        public List<PlaceItem> MergePoint(List<PlaceItem> placeItems)
        {
            // datas is a copy, so the removals leave the caller's list, mPlaceItems, whole.
            List<PlaceItem> datas = new List<PlaceItem>(placeItems);
            // Holds the places that share a position with an explore point. Duplicates appear when
            // several explore points match one place, and the Contains check below skips entries
            // already removed.
            List<PlaceItem> datasTemp = new List<PlaceItem>();
            //嵌套循环  将驿站和探索点相同的重合显示 展示探索点的样式  并将重合的驿站对应的UGUI进行销毁
            if (mExploreItems != null)
            {
                for (int i = 0; i < mExploreItems.Count; i++)
                {
                    // Reset on each call, so an explore item that no longer matches any place goes
                    // back to the explore style.
                    mExploreItems[i].otherPlaceType = PlaceType.Find;//默认探索点样式
                    for (int j = 0; j < datas.Count; j++)
                    {
                        // Only single points are compared: grouped explore or place entries (those
                        // with a non-null together dto) never merge. The first dto on each side
                        // gives the position, so exploreDto and placeDto need at least one entry.
                        if (mExploreItems[i].exploreTogetherDto == null && datas[j].placeTogetherDto == null && mExploreItems[i].exploreDto[0].pos_in_unity_map == datas[j].placeDto[0].pos_in_unity_map)
                        {
                            mExploreItems[i].otherPlaceType = PlaceType.Place; //其他样式 此时为驿站样式
                            //说明有冲突
                            datasTemp.Add(datas[j]);
                        }
                    }
                }
            }
            if (datasTemp.Count > 0)
            {
                for (int i = 0; i < datasTemp.Count; i++)
                {
                    if (datas.Contains(datasTemp[i]))
                    {
                        datas.Remove(datasTemp[i]);
                    }
                }
            }
            return datas;
        }

        //合并显示数据 公共数据 publicItems
        public List<PublicItem> MergePoint(List<PublicItem> publicItems)
        {
            // Copy, so mPublicPlaceItems keeps the matched items for later lookups such as
            // GetPointItemById.
            List<PublicItem> datas = new List<PublicItem>(publicItems);
            List<PublicItem> datasTemp = new List<PublicItem>();
            //嵌套循环  将非驿站和探索点相同的重合显示 展示探索点的样式  并将重合的驿站对应的UGUI进行销毁
            if (mExploreItems != null)
            {
                for (int i = 0; i < mExploreItems.Count; i++)
                {
                    if (mExploreItems[i].otherPlaceType != PlaceType.Place)
                        mExploreItems[i].otherPlaceType = PlaceType.Find;//默认探索点样式
                    for (int j = 0; j < datas.Count; j++)
                    {
                        // Any public match overwrites the style, including a Place style set by
                        // the place merge; with several matches, the last public item in the list
                        // wins.
                        if (mExploreItems[i].exploreDto[0].pos_in_unity_map == datas[j].publicPlaceDto.pos_in_unity_map)
                        {
                            mExploreItems[i].otherPlaceType = datas[j].placeType; //其他样式 此时为非驿站的样式
                            mExploreItems[i].otherPublicType = (PublicPlaceType)datas[j].publicPlaceDto.type; //其他样式 此时为非驿站的样式
                            // The explore popup reads this to open the public place details
                            // directly when its sub-type icon is clicked.
                            mExploreItems[i].dataDto = datas[j].publicPlaceDto;//对应的非驿站数据进行赋值处理
                                                                               //说明有冲突
                            datasTemp.Add(datas[j]);
                        }
                    }
                }
            }
            if (datasTemp.Count > 0)
            {
                for (int i = 0; i < datasTemp.Count; i++)
                {
                    if (datas.Contains(datasTemp[i]))
                    {
                        datas.Remove(datasTemp[i]);
                    }
                }
            }
            return datas;
        }

        //添加永久缺失资源点 主要是第二等级的数据  驿站
        public List<PlaceItem> AddResPlaceItems(List<PlaceItem> placeItems)
        {
            // Keeps items whose ResInfoType is 0 or 2 and drops those with 1; the input list is
            // not changed.
            var places = new List<PlaceItem>();
            for (int i = 0; i < placeItems.Count; i++)
            {
                if (placeItems[i].ResInfoType != 1)
                {
                    places.Add(placeItems[i]);
                }
            }
            return places;
        }

        //添加永久缺失资源点 主要是第二等级的数据 公共
        public List<PublicItem> AddResPublicItems(List<PublicItem> publicItems)
        {
            var places = new List<PublicItem>();
            for (int i = 0; i < publicItems.Count; i++)
            {
                if (publicItems[i].ResInfoType != 1)
                {
                    places.Add(publicItems[i]);
                }
            }
            return places;
        }

        //通过资源类型和资源ID获取要展示的数据 服务预约跳转使用
        public PointItem GetPointItemById(PlaceType placeType, int itemId)
        {
            // Searches the list for the given type: Place, Find and Site by their own id fields,
            // and every other type in the public list. The last match wins, and null is returned
            // when nothing matches.
            PointItem pointItem = null;
            switch (placeType)
            {
                case PlaceType.Place:
                    for (int i = 0; i < mPlaceItems.Count; i++)
                    {
                        // Grouped places are skipped, so only single place entries can be found by
                        // id.
                        if (mPlaceItems[i].placeTogetherDto == null && mPlaceItems[i].placeDto[0] != null && mPlaceItems[i].placeDto[0].id == itemId)
                        {
                            pointItem = mPlaceItems[i];
                        }
                    }
                    break;
                case PlaceType.Find:
                    for (int i = 0; i < mExploreItems.Count; i++)
                    {
                        if (mExploreItems[i].exploreTogetherDto == null && mExploreItems[i].exploreDto[0] != null && mExploreItems[i].exploreDto[0].id == itemId)
                        {
                            pointItem = mExploreItems[i];
                        }
                    }
                    break;
                case PlaceType.Site:
                    for (int i = 0; i < mSiteItems.Count; i++)
                    {
                        if (mSiteItems[i].lineSite != null && mSiteItems[i].lineSite.tourism_site_id == itemId)
                        {
                            pointItem = mSiteItems[i];
                        }
                    }
                    break;
                default:
                    for (int i = 0; i < mPublicPlaceItems.Count; i++)
                    {
                        if (mPublicPlaceItems[i].publicPlaceDto != null && mPublicPlaceItems[i].publicPlaceDto.id == itemId)
                        {
                            pointItem = mPublicPlaceItems[i];
                        }
                    }
                    break;
            }
            return pointItem;
        }
    }

    /// <summary>
    /// Common base for the four point kinds. PointItems.SetType sets placeType and mapLvl, and the
    /// subclass override of SetGetResInfo sets residentInfo.
    /// </summary>
    public class PointItem
    {
        public PlaceType placeType { get; set; } //资源数据类型
        public int mapLvl { get; set; }  //数据包含类型 MAPLVL34 MAPLVL4

        public void SetMapLvl(int mapLvl)
        {
            this.mapLvl = mapLvl;
        }

        public void SetPlaceType(PlaceType placeType)
        {
            this.placeType = placeType;
        }

        //记录属性 有数据  无数据 永久缺失
        public virtual void SetGetResInfo() { }

        //数据展示类型 作用覆盖ResInfo的count属性
        public int ResInfoType
        {
            // Computed on every read, so changing mapLvl or residentInfo changes the result at
            // once.
            get
            {
                return GetResInfoType();
            }
        }
        public ResidentInfo residentInfo { get; set; } //数据状态信息

        //有显示数据 取出数据包含类型  资源存在 永久缺失
        private int GetResInfoType()
        {
            // A null residentInfo gives 1, and Resident gives 0 whatever lvl holds. Part splits
            // lvl on commas and gives 0 when it contains mapLvl + 1, else 1; any other value gives
            // 2. Example: lvl "3,4" with mapLvl 2 looks for "3" and gives 0, while mapLvl 1 looks
            // for "2" and gives 1.
            int resType = 0;
            //探索点数据判断 永久缺省
            if (residentInfo == null)
            {
                return 1;
            }
            else
            {
                if (residentInfo.resident == ResidentType.Resident) //所有数据包含类型有资源
                {
                    if (string.IsNullOrEmpty(residentInfo.lvl))
                    {
                        resType = 0;
                    }
                }
                else if (residentInfo.resident == ResidentType.Part) //驿站 数据包含类型有资源  无资源
                {
                    var strs = new List<string>(residentInfo.lvl.Split(new char[] { ',' }));
                    if (strs.Contains((mapLvl + 1).ToString()))
                    {
                        resType = 0;
                    }
                    else
                    {
                        resType = 1;
                    }
                }
                else //所有数据包含类型无资源
                {
                    resType = 2;
                }
            }
            return resType;
        }
    }

    //探索点数据
    public class ExploreItem : PointItem
    {
        /// <summary>
        /// Only the first entry is used for position and id matching.
        /// </summary>
        public List<ExploreDto> exploreDto = new List<ExploreDto>();
        public RouteExploreTogetherDto exploreTogetherDto;
        /// <summary>
        /// Set by the merges: Find by default, Place when a place shares the position, or the type
        /// of a matching public place.
        /// </summary>
        public PlaceType otherPlaceType; //显示的其他样式类型
        public PublicPlaceType otherPublicType;
        public object dataDto; //交互时使用的非探索点数据 AoKe,Cate类型 数据详情不会从数据总集合中取，因此取出确定的数据

        public override void SetGetResInfo()
        {
            // Explore points are Resident, so ResInfoType is always 0 and level filtering never
            // removes them.
            residentInfo = new ResidentInfo() { resident = ResidentType.Resident };
        }
    }

    //驿站数据
    public class PlaceItem : PointItem
    {
        public List<PlaceDto> placeDto = new List<PlaceDto>();
        public PlaceTogetherDto placeTogetherDto;

        public override void SetGetResInfo()
        {
            // Places show only where mapLvl + 1 is 3 or 4, that is at mapLvl 2 or 3.
            this.residentInfo = new ResidentInfo() { lvl = "3,4", resident = ResidentType.Part };
        }
    }

    //公共数据
    public class PublicItem : PointItem
    {
        public PublicPlaceDto publicPlaceDto;

        public override void SetGetResInfo()
        {
            // Reads placeType, so SetPlaceType must be called first. Traffic and PublicPlaceSite
            // always show, and Toilet follows the same levels as places. Other types get None,
            // which gives ResInfoType 2.
            if (placeType == PlaceType.Traffic) //公共交通数据
            {
                residentInfo = new ResidentInfo() { resident = ResidentType.Resident };
            }
            else if (placeType == PlaceType.Toilet) //厕所
            {
                residentInfo = new ResidentInfo() { lvl = "3,4", resident = ResidentType.Part };
            }
            else if (placeType == PlaceType.PublicPlaceSite) //景点
            {
                residentInfo = new ResidentInfo() { resident = ResidentType.Resident };
            }
            else
            {
                residentInfo = new ResidentInfo() { resident = ResidentType.None };
            }
        }
    }

    //景点数据
    public class SiteItem : PointItem
    {
        public LineSite lineSite = new LineSite();

        public override void SetGetResInfo()
        {
            // Sites show at mapLvl 1, 2 or 3.
            this.residentInfo = new ResidentInfo() { lvl = "2,3,4", resident = ResidentType.Part };
        }
    }

    //是否包含资源信息
    public class ResidentInfo
    {
        /// <summary>
        /// Comma-separated level list, read only under the Part rule; it is compared with the
        /// item's mapLvl plus one.
        /// </summary>
        public string lvl = "";  //显示的数据类型
        /// <summary>
        /// Defaults to Resident, so a new ResidentInfo with no settings yields ResInfoType 0.
        /// </summary>
        public ResidentType resident = ResidentType.Resident; //包含数据类型
    }
}
