/*
 * Concrete user grade GUI view model with nothing beyond UserGradeGuiViewModelBase; its
 * constructor only passes the event aggregator to the base.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
namespace TaldeTec
{
	public class UserGradeGuiViewModel : UserGradeGuiViewModelBase
	{		
        public UserGradeGuiViewModel(IEventAggregator aggregator) 
            : base(aggregator)
        {
	    }
    }
}
