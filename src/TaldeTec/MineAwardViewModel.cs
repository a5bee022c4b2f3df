/*
 * Concrete view model for the award list; it adds nothing and takes its refresh flag, award
 * collection, GetAwards signal and serialization from MineAwardViewModelBase.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

namespace TaldeTec {
    public class MineAwardViewModel : MineAwardViewModelBase {
        public MineAwardViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
