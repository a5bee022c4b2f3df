using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CanvasGroup = UnityEngine.CanvasGroup;
using uFrame.MVVM.Attributes;
using UniRx;
namespace TaldeTec
{
/// <summary>
/// This class can be used to place your own bindings.  
/// This class will NEVER get overriden, so it is safe to place your code here.
/// </summary>
    public class ActivityCommonTaskView : ActivityCommonTaskViewBase
    {
        public override ViewBase CommonTasksCreateView(ViewModel viewModel)
        {
            // Each item is cloned from the ActivityCommonTaskObj GameObject, which acts as the
            // template.
            var viewObject = InstantiateView(ActivityCommonTaskObj.gameObject, viewModel);			
            if (viewObject.CreateEventData!=null)
            {
                Publish(viewObject.CreateEventData.Value);
            }
            // The clone is activated explicitly, so an inactive template still produces visible
            // items.
            viewObject.gameObject.SetActive(true);
            return viewObject;
        }
        public override void CommonTasksAdded(ViewBase view)
        {
        }
        /// <summary>
        /// The item's GameObject is destroyed when its model leaves the collection.
        /// </summary>
        public override void CommonTasksRemoved(ViewBase view)
        {
            base.CommonTasksRemoved(view);
            Destroy(view.gameObject);
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
    
        }
        public override void Bind()
        {
            base.Bind();
           
        }
    }
}
