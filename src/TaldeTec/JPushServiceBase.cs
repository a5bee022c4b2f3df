using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using TaldeTec;


namespace TaldeTec
{
    /// <summary>
    /// Base rest service implementation for a Mono environment (for hookups in unity).  You can see that this class it's actually just
    /// a wrapper on the UnityRestService and uses an internal unity hookup for attaching this service to the container. It's recommended
    /// that you put all of your "Setup" logic (logic that needs to happen at the startup of your application) in the base method "Setup" instead
    /// of using "Awake" since this will happen fully initalized and with all of it's dependencies injected into it.
    /// </summary>
    public partial class JPushServiceBase : SystemServiceMonoBehavior
    {
        
        /// <summary>
        /// This method is called at the end of the initialization cycle and is where you should put your other startup logic.
        /// </summary>
        public override void Setup()
        {
            // Startup logic for this service belongs in Setup rather than Awake, per the summary
            // above. base.Setup must stay first so the base initialization runs before any added
            // logic.
            base.Setup();
        }
    }
}
