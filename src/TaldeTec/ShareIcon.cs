/*
 * Share icon component with no members of its own; all its behaviour comes from ShareIconBase.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class ShareIcon : ShareIconBase
    {
    }
}
