namespace TaldeTec {
    /// <summary>
    /// Command with no payload telling the new-message hint that a message arrived.
    /// </summary>
    public class HaveNewMessageCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    }
}
