using System;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    /// <summary>
    /// The daily sign-in view that a SignItem belongs to, bound to a UserSignViewModel.
    /// </summary>
    public class UserSignView : ViewBase
    {
        public override Type ViewModelType
        {
            get { return typeof(UserSignViewModel); }
        }
    }
}
