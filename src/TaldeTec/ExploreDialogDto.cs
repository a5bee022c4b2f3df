namespace TaldeTec
{
    /// <summary>
    /// 拾光物语 业务相关
    /// </summary>
    public class ExploreDialogDto 
    {
        /// <summary>
        /// Name Contnent is kept as it is.
        /// </summary>
        public int RoleId { get; set; }
        public string Contnent { get; set; }
    }
}
