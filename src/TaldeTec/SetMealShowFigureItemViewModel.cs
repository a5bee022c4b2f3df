/*
 * Concrete figure-item view model; its only member passes the event aggregator to the generated
 * base.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
namespace TaldeTec
{
    public class SetMealShowFigureItemViewModel : SetMealShowFigureItemViewModelBase
    {
        public SetMealShowFigureItemViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
