/*
 * Pushes travel-note item changes into the NotePictureImage component. Every id change is
 * forwarded, including 0, while a null picture is ignored so SetNoteImage only receives real
 * textures.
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
using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.MVVM.Services;
using Newtonsoft.Json.Linq;

namespace TaldeTec {
    public class TravelNoteItemView : TravelNoteItemViewBase {
        
        public override void NotePictureChanged(UnityEngine.Texture2D arg1) {
            if (arg1 == null)
                return;
            NotePictureImage.SetNoteImage(arg1);
        }
        
        public override void TravelNoteIdChanged(int arg1) {
            NotePictureImage.SetNoteId(arg1);
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
            base.InitializeViewModel(model);        
        }

        public override void Bind() {
            base.Bind();
         }
    }
}
