/*
 * Delegate for change notices that passes the sender and the changed property's name.
 */
namespace uFrame.Kernel
{
    public delegate void PropertyChangedSimpleEventHandler(object sender, string propertyName);
}
