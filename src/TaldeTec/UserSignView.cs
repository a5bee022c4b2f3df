using System;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    /// <summary>
    /// The daily sign-in view that a SignItem belongs to, bound to a UserSignViewModel: each fetch sets
    /// IsSign, then SignCount, and the row of slots is built again with the days already signed.
    /// </summary>
    public class UserSignView : ViewBase
    {
        public SignItem SignItem;

        public override Type ViewModelType
        {
            get { return typeof(UserSignViewModel); }
        }

        public UserSignViewModel UserSign
        {
            get { return (UserSignViewModel)ViewModelObject; }
        }

        public override void Bind()
        {
            base.Bind();
            this.BindProperty(UserSign.IsSignProperty, SignItem.SetIsSign, false);
            this.BindProperty(UserSign.SignCountProperty, SignItem.SetCount, false);
        }
    }
}
