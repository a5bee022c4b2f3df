/*
 * Concrete user info view model; its constructor only forwards the event aggregator to
 * UserInfoViewModelBase, and it adds no members of its own.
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
	public class UserInfoViewModel : UserInfoViewModelBase
	{		
        public UserInfoViewModel(IEventAggregator aggregator) 
            : base(aggregator)
        {
	    }
    }
}
