/*
 * Wraps a single list of strings under the name result.
 */
using System.Collections.Generic;
namespace TaldeTec {
    public class PlayIntroductionChartDto {

        /// <summary>
        /// 返回景点xml
        /// </summary>
        public List<string> result { get; set; }//首图，定位图，

    }
}
