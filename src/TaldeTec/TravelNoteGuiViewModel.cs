/*
 * Concrete travel note GUI view model. It adds nothing to TravelNoteGuiViewModelBase and only
 * passes the event aggregator through to it.
 */
using UnityEngine;
using UniRx;
using Debug = UnityEngine.Debug;
using UnityEngine.EventSystems;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.IOC;
using uFrame.Json;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    public class TravelNoteGuiViewModel : TravelNoteGuiViewModelBase
    {   
        public TravelNoteGuiViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
