/*
 * Collapses the top section to zero scale when play time is null or empty, and restores full scale
 * for any other value; base handling still runs first.
 */
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.IOC;
using UnityEngine;
using UnityEngine.EventSystems;
using FensaBex.UFrameComponent;
using FensaBex;

namespace TaldeTec {
    public class TravelNoteView : TravelNoteViewBase {

        [SerializeField]
        private Transform _topView;    

        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
            base.InitializeViewModel(model);        
        }

        public override void Bind() {
            base.Bind();
         }

        [SerializeField]
        private ImageTextView _noteView;

        public override void PlayTimeChanged(string arg1)
        {
            base.PlayTimeChanged(arg1);
            _topView.localScale = string.IsNullOrEmpty(arg1) ? Vector3.zero : Vector3.one;
        }
    }
}
