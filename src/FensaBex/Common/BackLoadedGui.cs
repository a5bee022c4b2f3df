/*
 * Pairs a BaseGui with an open flag. The constructor only stores the two values it is given.
 */
namespace FensaBex.Common
{
    /// <summary>
    /// OpenBack 时记录的界面及其是否打开
    /// </summary>
    public class BackLoadedGui
    {
        public BaseGui basegui;
        public bool isOpen;

        public BackLoadedGui(BaseGui basegui, bool isOpen)
        {
            this.basegui = basegui;
            this.isOpen = isOpen;
        }
    }
}
