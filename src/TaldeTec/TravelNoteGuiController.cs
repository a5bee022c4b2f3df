/*
 * Fills the travel note detail view model from the service's cached note whose id arrives in an
 * OpenTravelNoteEvent. Initialization and the event both trigger a refresh, and the refresh runs
 * only once a view model exists and the id is nonzero, so whichever comes second fills the fields.
 * The lookup is synchronous and sees only notes already cached by
 * ScenicAreaService.GetTravelNoteSum.
 */
using DG.Tweening;
using FensaBex.Common;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class TravelNoteGuiController : TravelNoteGuiControllerBase
    {
	    private TravelNoteGuiViewModel _travelNoteGuiViewModel;
	    /// <summary>
	    /// 0 means no note has been chosen yet.
	    /// </summary>
	    private int _noteId;
	    
	    [Inject]
	    public ScenicAreaService ScenicAreaService { get; set; }
	    
        public override void Setup()
        {
            base.Setup();
            this.OnEvent <OpenTravelNoteEvent>().Subscribe(SetNote);
        }

        public override void InitializeTravelNoteGui(TravelNoteGuiViewModel viewModel)
        {
	        base.InitializeTravelNoteGui(viewModel);
            _travelNoteGuiViewModel = viewModel;
            GetTravelNote();
        }

        private void SetNote(OpenTravelNoteEvent evt)
        {
	        _noteId = evt.NoteId;
	        GetTravelNote();
        }
        
        private  void GetTravelNote()
        {
	        if (_travelNoteGuiViewModel == null||_noteId==0)
	        {
		        return;
	        }

	        var note = ScenicAreaService.GetTravelNoteById(_noteId);
	        
	        _travelNoteGuiViewModel.NoteName = note.note_name;
	        _travelNoteGuiViewModel.PersonalPay = note.per_capita_consume;
	        _travelNoteGuiViewModel.PlayTime = note.days_num;
	        _travelNoteGuiViewModel.Partner = note.partner;
	        _travelNoteGuiViewModel.StartTime = note.start_time;
        }
    }
}
