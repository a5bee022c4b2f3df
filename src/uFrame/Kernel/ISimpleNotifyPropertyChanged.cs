/*
 * Contract for raising a change event that carries the sender and the property name.
 */
namespace uFrame.Kernel
{
    public interface ISimpleNotifyPropertyChanged
    {
        event PropertyChangedSimpleEventHandler PropertyChanged;
    }
}
