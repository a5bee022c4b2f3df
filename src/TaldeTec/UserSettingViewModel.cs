/*
 * Concrete user-setting view model, together with the two command types sent by its sound-effect
 * and shake signals, which carry only the base command fields.
 */
using uFrame.IOC;

namespace TaldeTec
{
    public class UserSettingViewModel : UserSettingViewModelBase
    {
        /// <summary>
        /// CONSTRUCTOR
        /// </summary>
        public UserSettingViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
        }
    }

    public class SetEnableSoundEffectCommand : uFrame.MVVM.ViewModels.ViewModelCommand
    {

    }
    
    public class SetEnableShakeCommand : uFrame.MVVM.ViewModels.ViewModelCommand
    {

    }

   
}
