/*
 * Displays an award image by forwarding icon and id changes to ShowAwardImage. A null texture or
 * an id of zero is ignored, so the last shown values stay in place.
 */
using UnityEngine;

namespace TaldeTec
{
    public class ShowAwardView : ShowAwardViewBase
    {
        public override void ItemIconChanged(Texture2D arg1)
        {
            if (arg1 == null)
                return;
            ShowAwardImage.SetIcon(arg1);
        }

        public override void ItemIdChanged(int arg1)
        {
            if (arg1 == 0)
                return;
            ShowAwardImage.SetId(arg1);
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
        
        }

        public override void Bind()
        {
            base.Bind();

        }
    }
}
