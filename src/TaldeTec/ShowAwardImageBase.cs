/*
 * Lets a view component read its view's ShowAwardGui view model and push GetData commands into it,
 * which the controller's handler then serves.
 */
using UnityEngine;
using uFrame;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine.Networking;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.Json;
using TaldeTec;

namespace TaldeTec {
    /// <summary>
    /// Base class for ShowAwardImage
    /// </summary>
    public class ShowAwardImageBase : ViewComponent {
        
        /// <summary>
        /// Gets the view model
        /// </summary>
        public virtual ShowAwardGuiViewModel ShowAwardGui {
            get {
                // Direct cast: a view holding another view model type throws instead of returning
                // null.
                return ((ShowAwardGuiViewModel)(this.View.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Execute GetData on the view model
        /// </summary>
        public virtual void ExecuteGetData() {
            // Builds a fresh command with the view model as its sender before pushing it.
            this.ShowAwardGui.GetData.OnNext(new GetDataCommand() {
					Sender = this.ShowAwardGui});
        }
        
        public virtual void ExecuteGetData(GetDataCommand command) {
            // Overwrites any sender already on the passed command so the handler always sees this
            // view model.
            command.Sender = this.ShowAwardGui;
            this.ShowAwardGui.GetData.OnNext(command);
        }
    }
}
