/*
 * Holds shared guide flags and recommended route data as one static instance.
 */
using System.Collections.Generic;

namespace FensaBex.Common
{
    public class GuideManager
    {
        //是否讲解AR动作
        public bool IsArAction = false;

        public static GuideManager Instance { get; } = new GuideManager();

        //是否显示主界面指引
        public bool IsShowMainGuiHint = false;

        //是否显示地图路径指引
        public bool IsShowPathLocationiHint = false;

        //是否显示场景路径指引
        public bool IsShowPathSceneiHint = false;

        //首次展示推荐路线
        public bool FirstRecommend = false;

        //推荐路线的初始Index
        public int MainPathId = 0;

        //推荐路线Dic()
        public Dictionary<int, int[]> RecommendPathDic;

        public GuideManager()
        {
            Dictionary<int, int[]> dic = new Dictionary<int, int[]>();

            // Each key equals the first element of its array, and the two arrays are reverses of
            // each other.
            dic.Add(4, new int[] { 4, 6, 3, 1, 2 });
            dic.Add(2, new int[] { 2, 1, 3, 6, 4 });

            this.RecommendPathDic = dic;

        }
    }
}
