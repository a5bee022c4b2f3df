/*
 * Flattens a package's groups of goods into one list of display rows for the image-text view. Each
 * group gives one row per good. Flags on each row mark where its group begins and ends, so the
 * cell can show the group title and set the spacing.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using uFrame.Kernel;

namespace TaldeTec
{
    public class SelfGuideImageTextController
    {
        public class ItemData
        {
            public string title;
            public string name;
            public int index;
            public string tag;
            public List<string> images;
            public string content;
            public string address;
            public int placeId;
            public int exploreId;
            public int publicPlaceId;
            public bool hasEmpty;
            public bool isFirst;
        }
        
        /// <summary>
        /// Rebuilt on every LoadData call; a null reply leaves it empty.
        /// </summary>
        public List<ItemData> Data;

        private SelfGuideTourService service;

        public SelfGuideImageTextController()
        {
            Data = new List<ItemData>();
            service = uFrameKernel.Container.Resolve<SelfGuideTourService>();
        }

        public async Task LoadData(int userPackageId)
        {
            var ret = await service.GetPackageTourDetail(userPackageId);
            // Cleared before the null check, so a failed load never shows the previous package.
            Data.Clear();
            if (ret is null)
            {
                return;
            }
            for (int i = 0; i < ret.Count; i++)
            {
                var goods = ret[i].goods;
                for (int j = 0; j < goods.Length; j++)
                {
                    var good = goods[j];
                    var data = new ItemData
                    {
                        name = good.name,
                        index = j + 1,
                        tag = good.tag != null && good.tag.Length > 0 ? good.tag[0] : null,
                        images = good.gallery,
                        content = good.desc,
                        hasEmpty = j == goods.Length - 1,
                        isFirst = j == 0
                    };
                    if (j == 0)
                    {
                        // Only the first row of a group carries the title, built from the group
                        // name, count and unit. For example, name "A", num 2 and unit "x" give
                        // "A（<size=23>2x</size>）".
                        data.title = string.Format("{0}（<size=23>{1}{2}</size>）", ret[i].name, ret[i].num, ret[i].unit);
                    }
                    if (goods.Length == 1)
                    {
                        // A group with a single good shows no separate good name.
                        data.name = null;
                    }
                    // A store takes precedence over a place. Store rows get only a public place
                    // id, so their placeId and exploreId stay 0.
                    if (good.store != null)
                    {
                        data.address = string.Format("使用地址：{0}", good.store.address);
                        data.publicPlaceId = good.store.public_place_id;
                    }
                    else if (good.place != null)
                    {
                        data.address = string.Format("使用地址：{0}", good.place.address);
                        // For a place with an explore entry, the row points at the explore id and
                        // placeId is 0, so the cell has only one target.
                        if (good.place_explore != null)
                        {
                            data.placeId = 0;
                            data.exploreId = good.place_explore.explore_id;
                        }
                        else
                        {
                            data.placeId = good.place.id;
                            data.exploreId = 0;
                        }    
                    }
                    Data.Add(data);
                }
            }
        }
    }
}
