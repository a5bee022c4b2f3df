/*
 * Subclass hook for place theme items; both overrides defer to the base, which registers the view
 * model and routes ClickPlace commands here.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.IOC;

namespace TaldeTec
{
    public class PlaceThemeItemController : PlaceThemeItemControllerBase
	{
        
        public override void InitializePlaceThemeItem(PlaceThemeItemViewModel viewModel)
        {           base.InitializePlaceThemeItem(viewModel);
        }
        
        /// <summary>
        /// Place click handling belongs here; the base method is empty.
        /// </summary>
        public override void ClickPlace(PlaceThemeItemViewModel viewModel)
        {
            base.ClickPlace(viewModel);
        }
    }
}
