/*
 * Concrete set-meal show view model; its only member hands the event aggregator to the generated
 * base.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
namespace TaldeTec
{
    public class SetMealShowViewModel : SetMealShowViewModelBase
    {
        public SetMealShowViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
