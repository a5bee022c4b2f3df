namespace TaldeTec {
    /// <summary>
    /// Command with no payload asking the award backpack to reload its boxes.
    /// </summary>
    public class GetAwardKnapsackCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
        
	    public GetAwardKnapsackCommand() {
	    }
    }
}
