using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UniRx;
using UnityEngine.Events;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.Bindings;

namespace TaldeTec {
    /// <summary>
    /// 
    /// <para>Path: Assets/Scripts/Zenith/Modules/AwardBox/AwardBox.view#BoxItemView</para></summary>
    public class BoxItemView : BoxItemViewBase {
        
        /// <summary>
        /// Each handler forwards the new model value to the BoxItemImage component, and runs only
        /// if the base Bind attached it.
        /// </summary>
        public override void BoxPictureChanged(Texture2D arg1) {
            this.BoxItemImage.SetAwardIcon(arg1);
        }
        
        public override void ItemTypeChanged(int arg1) {
            this.BoxItemImage.SetItemType(arg1);
        }
        
        /// <summary>
        /// The box id is passed to SetItemId.
        /// </summary>
        public override void BoxIdChanged(int arg1) {
            this.BoxItemImage.SetItemId(arg1);
        }
        
        public override void BoxCountChanged(int arg1) {
            this.BoxItemImage.SetCount(arg1);
        }
        
        /// <summary>
        /// This method will initialize the target binding settings and then call InitializeViewModel on the ViewModel if it's available.
        /// </summary>
        /// <param name="model">
        /// </param>
        protected override void InitializeViewModel(ViewModel model) {
            // Keep the base call, since it copies the serialized starting values into the model.
            base.InitializeViewModel(model);
        }
        
        /// <summary>
        /// This method is used to initialize bindings.
        /// </summary>
        public override void Bind() {
            // Keep the base call, since it sets up every property binding that drives the handlers
            // above.
            base.Bind();
        }
    }
}
