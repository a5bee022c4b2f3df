/*
 * View component that reads the owning view's view model as a BoxItemObjViewModel.
 */
using Debug = UnityEngine.Debug;
using TaldeTec;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    public class BoxItemImageBase : ViewComponent
    {        
        public virtual BoxItemObjViewModel BoxItemObj
        {
            get
            {
                // The cast throws if the view carries another view model type.
                return ((BoxItemObjViewModel)(this.View.ViewModelObject));
            }
        }
    }
}
