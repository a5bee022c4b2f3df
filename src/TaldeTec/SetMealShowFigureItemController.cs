/*
 * Controller for set meal show figure items; its initializer only calls the base implementation.
 */
using uFrame.IOC;
using uFrame.MVVM;

namespace TaldeTec 
{
    public class SetMealShowFigureItemController : SetMealShowFigureItemControllerBase
    {
        public override void InitializeSetMealShowFigureItem(SetMealShowFigureItemViewModel viewModel)
        {
            base.InitializeSetMealShowFigureItem(viewModel);
        }
    }
}
