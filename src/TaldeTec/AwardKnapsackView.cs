/*
 * Builds and tears down one view per BoxItems entry: each view model gets a copy of the BoxObj
 * game object, publishes its CreateEventData when set and is activated, while a removed view runs
 * the base removal and then has its game object destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM.Views;
using UniRx;

namespace TaldeTec
{
	public class AwardKnapsackView: AwardKnapsackViewBase
	{
	    public override ViewBase BoxItemsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
	    {
	        ViewBase view = InstantiateView(this.BoxObj.gameObject, viewModel);
	        if (view.CreateEventData != null) 
	            this.Publish(view.CreateEventData.Value);
	        view.gameObject.SetActive(true);
	        return view;
	    }

	    public override void BoxItemsAdded(ViewBase view)
	    {
	    }

	    public override void BoxItemsRemoved(ViewBase view)
	    {
	        base.BoxItemsRemoved(view);
	        // Destroy comes after base.BoxItemsRemoved, so the base step still receives a live
	        // game object.
	        Object.Destroy(view.gameObject);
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
