namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// This is a struct, so changing a copy leaves the original unchanged.
    /// </summary>
    public struct PoiSitePlaceInfo
    {
        /// <summary>
        /// 信息类型
        /// </summary>
        public ClickPoiType type;
        /// <summary>
        /// 主要用于场所；public地点可作为标记使用
        /// </summary>
        public int id;        
        /// <summary>
        /// 名字
        /// </summary>
        public string name; 
    }
}
