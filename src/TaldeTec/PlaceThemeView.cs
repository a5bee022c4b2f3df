/*
 * Theme-place view that passes changed icons, figure textures and ids on to PlaceThemeImageObj. It
 * skips null textures and an id of 0, and it publishes a ClickPlaceThemeEvent when clicked.
 */
using UnityEngine;

using UniRx;

namespace TaldeTec
{
    public class PlaceThemeView : PlaceThemeViewBase
    {

        #region Event Handlers

        public override void PlaceIconChanged(Texture2D arg1)
        {
            // A null texture is not forwarded, so PlaceThemeImageObj receives no call.
            if (arg1 == null)
            {

                return;
            }
            PlaceThemeImageObj.SetIcon(arg1);
        }

        public override void PlaceThemeIconChanged(Texture2D arg1)
        {
             if (arg1 == null)
            {

                return;
            }
            PlaceThemeImageObj.SetFigure(arg1);
        }

        public override void PlaceIdChanged(int arg1)
        {
            // Only 0 is skipped; any other value, negatives included, is forwarded.
            if (arg1 == 0)
            {
                return;
            }
            PlaceThemeImageObj.SetId(arg1);

        }

        #endregion

        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }

        public void Click(int placeId)
        {
            // The event carries the id passed in by the caller, not an id read from the bound view
            // model.
            Publish(new ClickPlaceThemeEvent
            {
                PlaceId = placeId
            });
        }
    }
}
