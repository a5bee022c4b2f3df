/*
 * Event message whose only data is the PlaceType held in TopType.
 */
namespace TaldeTec
{
    public  class ClearTopEvent
    {
        #region Public Properties
        public global::PlaceType TopType;
        #endregion
    }
}
