/*
 * Relays changes on the scenic-information view model into child components. Narrate strings go to
 * ScenicNarrateBtns, food ids, pictures and labels go to TravelStoreFoods, and hotel ids, pictures
 * and labels go to TravelHotels. It also manages the travel-note collection: it clones
 * TravelNoteObj for each added item and destroys the clone when that item is removed. Most
 * handlers drop null or empty values before forwarding, so those values never reach the component.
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
using uFrame.MVVM.Services;
using Newtonsoft.Json.Linq;

namespace TaldeTec {
    public class ScenicInformationView : ScenicInformationViewBase {
        
        /// <summary>
        /// The four narrate strings are forwarded unchecked, null included.
        /// </summary>
        public override void PersonalPayStrChanged(string arg1) {
            this.ScenicNarrateBtns.PersonalPay(arg1);
        }

        public override void PlayDayStrChanged(string arg1) {
            this.ScenicNarrateBtns.PlayDay(arg1);
        }
        
        public override void PlayTimeStrChanged(string arg1) {
            this.ScenicNarrateBtns.PlayTime(arg1);
        }

        public override void ScenicInformationStrChanged(string arg1) {
            this.ScenicNarrateBtns.Info(arg1);
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
            base.InitializeViewModel(model);        
        }

        public override void Bind() {
            base.Bind();
         }

        /// <summary>
        /// Creates the view for a new TravelNoteItems entry by instantiating TravelNoteObj's game
        /// object bound to the given view model. If the new view carries a creation event, it is
        /// published before the view is activated and returned.
        /// </summary>
        public override uFrame.MVVM.Views.ViewBase TravelNoteItemsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            var newView = this.InstantiateView(this.TravelNoteObj.gameObject, viewModel);
            if (newView.CreateEventData.HasValue) {
                Publish(newView.CreateEventData.Value);
            }
            newView.gameObject.SetActive(true);
            return newView;
        }

        /// <summary>
        /// Nothing extra is done on add, because the view from TravelNoteItemsCreateView is already
        /// active.
        /// </summary>
        public override void TravelNoteItemsAdded(uFrame.MVVM.Views.ViewBase view) {
        }

        /// <summary>
        /// Base handling runs first, then the item's game object is destroyed, so a removed note
        /// leaves nothing in the hierarchy.
        /// </summary>
        public override void TravelNoteItemsRemoved(uFrame.MVVM.Views.ViewBase view) {
            base.TravelNoteItemsRemoved(view);
            UnityEngine.GameObject.Destroy(view.gameObject);
        }
        
        /// <summary>
        /// Food ids have no guard, so 0 reaches TravelStoreFoods, unlike the hotel ids further
        /// down.
        /// </summary>
        public override void FoodId1Changed(int arg1) {
            this.TravelStoreFoods.SetFoodId1(arg1);
        }
        
        public override void FoodId2Changed(int arg1) {
            this.TravelStoreFoods.SetFoodId2(arg1);
        }
        
        /// <summary>
        /// Null textures are dropped here, so SetImage1 is only ever called with a real texture.
        /// </summary>
        public override void FoodPicture1Changed(UnityEngine.Texture2D arg1) {
            if(arg1 == null)
            {
                return;
            }
            this.TravelStoreFoods.SetImage1(arg1);
        }
        
        public override void FoodPicture2Changed(UnityEngine.Texture2D arg1) {
            if(arg1 == null)
            {
                return;
            }
            this.TravelStoreFoods.SetImage2(arg1);
        }
        
        /// <summary>
        /// Food labels skip only null, so an empty string is still forwarded. Hotel labels skip
        /// both null and empty.
        /// </summary>
        public override void FoodLabels1Changed(string arg1) {
            if(arg1 == null)
            {
                return;
            }
            this.TravelStoreFoods.SetLabel1(arg1);
        }
        
        public override void FoodLabels2Changed(string arg1) {
            if (arg1 == null)
            {
                return;
            }
            this.TravelStoreFoods.SetLabel2(arg1);
        }
        
        public override void HotelPicture1Changed(UnityEngine.Texture2D arg1) {
            if (arg1 == null)
            {
                return;
            }
            this.TravelHotels.SetImage1(arg1);
        }
        
        public override void HotelPicture2Changed(UnityEngine.Texture2D arg1) {
            if (arg1 == null)
            {
                return;
            }
            this.TravelHotels.SetImage2(arg1);
        }
        
        public override void HotelLabels1Changed(string arg1) {
            if(string.IsNullOrEmpty(arg1))
            {
                return;
            }
            this.TravelHotels.SetLabel1(arg1);
        }
        
        public override void HotelLabels2Changed(string arg1) {
            if (string.IsNullOrEmpty(arg1))
            {
                return;
            }
            this.TravelHotels.SetLabel2(arg1);
        }
        
        /// <summary>
        /// An id of 0 is ignored, so SetHotelId1 is never called with 0.
        /// </summary>
        public override void HotelId1Changed(int arg1) {
            if(arg1 == 0)
            {
                return;
            }
            this.TravelHotels.SetHotelId1(arg1);
        }
        
        public override void HotelId2Changed(int arg1) {
            if (arg1 == 0)
            {
                return;
            }
            this.TravelHotels.SetHotelId2(arg1);
        }
    }
}
