/*
 * Command type for opening a treasure box; it carries only the base command's fields, such as
 * Sender.
 */
namespace TaldeTec
{
    public class OpenBoxCommand : uFrame.MVVM.ViewModels.ViewModelCommand
    {
    }
}
