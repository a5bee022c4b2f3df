/*
 * Keeps the generated email-award setup as is by only forwarding to the base, which adds the view
 * model to its manager.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;

namespace TaldeTec
{
    public class  EmailAwardController : EmailAwardControllerBase
    {
        
        public override void InitializeEmailAward(EmailAwardViewModel viewModel)
        {
            base.InitializeEmailAward(viewModel);
        }
    }
}
