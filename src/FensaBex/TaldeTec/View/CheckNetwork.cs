/*
 * Runs a connectivity check through the user service, shows the network-error dialog when it
 * fails, and publishes a CheckNetworkEvent with the result either way. KernelLoaded hands Check
 * and ReCheck to that dialog as its two retry actions. A failed Check reopens the dialog so its
 * retry calls Check again, and a failed ReCheck reopens it so retry calls ReCheck.
 */
using FensaBex.Common;
using TaldeTec;
using System;
using uFrame.IOC;
using uFrame.Kernel;

namespace FensaBex.TaldeTec.View
{
    public class CheckNetwork:uFrameComponent
    {
        public NetErrorGui NetErrorGui;
        [Inject]
        public SocketService SocketService { get; set; }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            NetErrorGui.SetAction(Check);
            NetErrorGui.SetReAction(ReCheck);
        }

        public async void Check()
        {
            bool v = await UserService.Instance.IsClient();
            if (!v)
            {
                NetErrorGui.ShowThis(false);
            }

            this.Publish<CheckNetworkEvent>(new CheckNetworkEvent { IsOK = v });
        }

        public async void ReCheck()
        {
            bool v = await UserService.Instance.IsReClient();
            
            if (!v)
            {
                NetErrorGui.ShowThis(true);
            }

            this.Publish<CheckNetworkEvent>(new CheckNetworkEvent { IsOK = v });
            
            // Only a successful recheck closes the current screen; a successful first check leaves
            // it open.
            if (v)
            {
                InputManager.Instance.CloseScreen();
            }
        }
    }
}
