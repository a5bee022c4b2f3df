namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Events;
    using uFrame.MVVM.Views;
    using uFrame.MVVM.Bindings;
    using UnityEngine;
    
}
