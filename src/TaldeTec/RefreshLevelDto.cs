/*
 * Pairs a user id with the order number of the level the user rose to.
 */
#region Using Directives

using uFrame.MVVM.Services;

#endregion

namespace TaldeTec
{
    public class RefreshLevelDto
    {
        public long UserId;
        public int UpLevelOrder;
    }
}
