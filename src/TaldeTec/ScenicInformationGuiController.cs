/*
 * Fills the scenic information view model with narrative text, travel note items, two store foods
 * and two hotels, and keeps the comment counts shown for those foods and hotels current. On
 * initialization it stores the view model and starts four async void loaders without awaiting
 * them, so they run interleaved and may finish in any order; each one leaves the view model
 * untouched when the service returns null. Comment counts arrive later as RefreshCommentSumEvent
 * messages, subscribed in Setup, and are matched against the food and hotel ids the loaders wrote.
 */
using UniRx;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class ScenicInformationGuiController : ScenicInformationGuiControllerBase
    {
	    /// <summary>
	    /// Held so the loaders and the event handler write to the last initialized view model; null
	    /// until initialization, which makes all of them return early.
	    /// </summary>
	    private ScenicInformationGuiViewModel _scenicInformationGuiViewModel;
	    
		[Inject]
	    public ScenicAreaService ScenicAreaService { get; set; }
	    
	    [Inject]
	    public PlaceService PlaceService { get; set; }
	    
	    [Inject]
	    public AssetCacheService ImageCacheService { get; set; }
	    

        public override void Setup()
        {
            base.Setup();
            // Subscribing in Setup means count events that arrive before any view model is
            // initialized are dropped by the null check in RefreshCommentSum.
            this.OnEvent <RefreshCommentSumEvent>().Subscribe(RefreshCommentSum);
        }

        public override void InitializeScenicInformationGui(ScenicInformationGuiViewModel viewModel)
        {
            base.InitializeScenicInformationGui(viewModel);
            _scenicInformationGuiViewModel = viewModel;
            // None of these are awaited, so this method returns before any data arrives.
            GetScenicNarrate();
            GetTravelNote();
            GetStoreFoods();
            GetHotel();
        }

        private async void GetScenicNarrate()
        {
            if (_scenicInformationGuiViewModel == null)
            {
                return;
            }

            var scenicNarrate = await this.ScenicAreaService.GetScenicNarrate();

            if (scenicNarrate == null)
            {
                return;
            }

            _scenicInformationGuiViewModel.ScenicInformationStr = scenicNarrate.InformationContent;
            _scenicInformationGuiViewModel.PlayTimeStr = scenicNarrate.PlayTimeContent;
            _scenicInformationGuiViewModel.PlayDayStr = scenicNarrate.PlayDaysContent;
            _scenicInformationGuiViewModel.PersonalPayStr = scenicNarrate.PersonalPay;
        }

        private async void GetTravelNote()
        {
            if (_scenicInformationGuiViewModel == null)
            {
                return;
            }

            var notes = await this.ScenicAreaService.GetTravelNotes();
            
            if(notes==null)
            {
                return;
            }
            
            // Cleared only after a successful fetch, so a failed call keeps the previous items.
            _scenicInformationGuiViewModel.TravelNoteItems.Clear();

            // Each texture is awaited before its item is added, so items appear one by one in
            // server order and one slow image holds back all later ones.
            for(var i=0;i<notes.Count;i++)
            {
                var travelNoteItem = new TravelNoteItemViewModel(this.EventAggregator)
                {
	                TravelNoteId = notes[i].Id,
                    NoteName = notes[i].NoteName,
                    NotePicture = await ImageCacheService.LoadTexture2DFromServer(notes[i].NotePicture)
                };
                
                _scenicInformationGuiViewModel.TravelNoteItems.Add(travelNoteItem);
            }
        }

        private async void GetStoreFoods()
        {
            if (_scenicInformationGuiViewModel == null)
            {
                return;
            }

            var storeFoods =await this.ScenicAreaService.GetTravelStoreFoods();

            // Fewer than two foods leaves every food field as it was; foods past the second are
            // ignored.
            if (storeFoods != null && storeFoods.Count >= 2)
            {
                _scenicInformationGuiViewModel.FoodId1 = storeFoods[0].id;
                _scenicInformationGuiViewModel.FoodName1 = storeFoods[0].store_name;
                _scenicInformationGuiViewModel.FoodPay1 = storeFoods[0].per_capita_consume;
                // The second food's fields are set only after the first picture has loaded.
                _scenicInformationGuiViewModel.FoodPicture1 =await ImageCacheService.LoadTexture2DFromServer(storeFoods[0].store_picture);
                
                _scenicInformationGuiViewModel.FoodId2 = storeFoods[1].id;
                _scenicInformationGuiViewModel.FoodName2 = storeFoods[1].store_name;
                _scenicInformationGuiViewModel.FoodPay2 = storeFoods[1].per_capita_consume;
                _scenicInformationGuiViewModel.FoodPicture2 =await ImageCacheService.LoadTexture2DFromServer(storeFoods[1].store_picture);
            }
        }

        private async  void GetHotel()
        {
            if (_scenicInformationGuiViewModel == null)
            {
                return;
            }

            var hotels =await this.ScenicAreaService.GetTravelHotels();

            // Same two-item rule as for foods.
            if (hotels != null && hotels.Count >= 2)
            {
                _scenicInformationGuiViewModel.HotelId1 = hotels[0].id;
                _scenicInformationGuiViewModel.HotelName1 = hotels[0].hotel_name;
                _scenicInformationGuiViewModel.HotelPay1 = hotels[0].per_capita_consume;
                _scenicInformationGuiViewModel.HotelPicture1 =await  ImageCacheService.LoadTexture2DFromServer(hotels[0].hotel_picture);
                
                _scenicInformationGuiViewModel.HotelId2 = hotels[1].id;
                _scenicInformationGuiViewModel.HotelName2 = hotels[1].hotel_name;
                _scenicInformationGuiViewModel.HotelPay2 = hotels[1].per_capita_consume;
                _scenicInformationGuiViewModel.HotelPicture2 =await  ImageCacheService.LoadTexture2DFromServer(hotels[1].hotel_picture);
            }
        }

        private void RefreshCommentSum(RefreshCommentSumEvent evt)
        {
            if (_scenicInformationGuiViewModel == null)
            {
                return;
            }

            // Both slots are checked against the event id, so if both hold the same id each gets
            // the count; the sum is stored as text, e.g. 12 becomes "12".
            if (evt.CommentType == CommentType.TravelFood)
            {
                if (evt.TypeId == _scenicInformationGuiViewModel.FoodId1)
                {
                    _scenicInformationGuiViewModel.FoodCommentSum1 = evt.Sum + "";
                }

                if (evt.TypeId == _scenicInformationGuiViewModel.FoodId2)
                {
                    _scenicInformationGuiViewModel.FoodCommentSum2 = evt.Sum + "";
                }
            }

            if (evt.CommentType == CommentType.TravelHotel)
            {
                if (evt.TypeId == _scenicInformationGuiViewModel.HotelId1)
                {
                    _scenicInformationGuiViewModel.HotelCommentSum1 = evt.Sum + "";
                }

                if (evt.TypeId == _scenicInformationGuiViewModel.HotelId2)
                {
                    _scenicInformationGuiViewModel.HotelCommentSum2 = evt.Sum + "";
                }
            }
        }
    }
}
