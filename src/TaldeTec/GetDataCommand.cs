namespace TaldeTec {
    /// <summary>
    /// Command with no payload asking the award screen to load its data.
    /// </summary>
    public class GetDataCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
        
	    public GetDataCommand() {
	    }
    }
}
