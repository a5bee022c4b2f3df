using uFrame.MVVM.ViewModels;

namespace TaldeTec {
    /// <summary>
    /// Payload of the PublicComment AddComment signal; Argument is the comment item to post.
    /// </summary>
    public class AddCommentCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
        private PublicCommentItemViewModel _Argument;

        public PublicCommentItemViewModel Argument {
            get {
                return _Argument;
            }
            set {
                _Argument = value;
            }
        }
    }
}
