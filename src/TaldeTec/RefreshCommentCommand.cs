using uFrame.MVVM.ViewModels;

namespace TaldeTec {
    /// <summary>
    /// Command with no payload asking for the current page of comments.
    /// </summary>
    public class RefreshCommentCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    }
}
