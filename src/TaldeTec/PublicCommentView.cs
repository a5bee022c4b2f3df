using uFrame.MVVM.Views;
using uFrame.Kernel;
using TaldeTec;


namespace TaldeTec
{
    
    
    /// <summary>
    /// This class is meant to be extended to provide custom implementation
    /// for PublicCommentViewBase
    /// </summary>
    public partial class PublicCommentView : PublicCommentViewBase
    {
    }
}
