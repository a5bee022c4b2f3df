/*
 * View component that sends the get-administrator command for the bound IsAdministratorViewModel
 * and shows or hides its own GameObject according to the administrator result.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM.Services;
    using UnityEngine;
    using uFrame.IOC;
    using uFrame.MVVM;
    using uFrame.MVVM.Views;
    using uFrame.Attributes;
    
    
    public class CheckQRCodeBase : uFrame.MVVM.Views.ViewComponent {
        public virtual IsAdministratorViewModel IsAdministrator {
            get {
                return ((IsAdministratorViewModel)(this.View.ViewModelObject));
            }
        }
        public virtual void ExecuteGetAdministrator() {
            this.IsAdministrator.GetAdministrator.OnNext(new GetAdministratorCommand() {
                        Sender = this.IsAdministrator
                    });
        }

        public virtual void ExecuteGetAdministrator(GetAdministratorCommand command) {
            command.Sender = IsAdministrator;
            IsAdministrator.GetAdministrator.OnNext(command);
        }
    }

    public class CheckQRCode : CheckQRCodeBase
    {
        

        /// <summary>
        /// Passing false deactivates this GameObject, which hides it and all of its children.
        /// </summary>
        public void SetAdministor(bool isAdministor) {
            gameObject.SetActive(isAdministor);
        }


    }
}
