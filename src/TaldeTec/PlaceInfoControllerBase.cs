//  PlaceInfo Controller
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using TaldeTec;
using uFrame.Kernel;
using UnityEngine;
using System.Collections;
using System;
using uFrame.IOC;

namespace TaldeTec
{
/// <summary>
/// Controller which is generated and operates on PlaceInfoViewModel.
/// Add custom methods and override methods to implement business logic for PlaceInfoControllerBase
/// </summary>
public class PlaceInfoControllerBase : uFrame.MVVM.Controller 
{
	
    /// <summary>
    /// Injected under the key "PlaceInfo". ViewModels, Add and Remove all depend on it being set.
    /// </summary>
    private IViewModelManager<PlaceInfoViewModel> _PlaceInfoViewModelManager;

    /// <summary>
    /// PlaceInfo ViewModel Manager.  Wrapper for ViewModel which handles Serialization, Creation, Disposing and Building all PlaceInfoViewModel Objects.
    /// </summary>
    [Inject("PlaceInfo")]
    public IViewModelManager<PlaceInfoViewModel> PlaceInfoViewModelManager
    {
        get { return _PlaceInfoViewModelManager; }
        set { _PlaceInfoViewModelManager = value; }
    }

    /// <summary>
    /// Returns all PlaceInfo ViewModel Objects in a flat array.
    /// </summary>
    public IEnumerable<PlaceInfoViewModel> PlaceInfoViewModels
    {
        get
        {
            return PlaceInfoViewModelManager.ViewModels;
        }
    }

    /// <summary>
    /// Called when the system is ready for your controller to initialize
    /// </summary>
    public override void Setup()
    {
        base.Setup();
    }

    /// <summary>
    /// Called when a new PlaceInfoViewModel is being made.  A new PlaceInfoViewModel will
    /// be made when a new binding is added and there no element with the specified identifier
    /// available to be bound
    /// </summary>
    public override void Initialize(ViewModel viewModel)
    {
        // The cast throws if the framework passes a view model of another type.
        base.Initialize(viewModel);

        InitializePlaceInfo((PlaceInfoViewModel)viewModel);
    }

    /// <summary>
    /// This provides a way do create a ViewModel and pass it to the view manually.  This is helpful for
    /// creating items at runtime dynamically.
    /// </summary>    
    public virtual PlaceInfoViewModel CreatePlaceInfo()
    {
        // Uses a new Guid as the identifier each call, so an existing view model is never reused.
        return (PlaceInfoViewModel)Create(System.Guid.NewGuid().ToString());
    }

    /// <summary>
    /// This method gets called when the ViewModel framework needs to create a view model.  The core
    /// framework will call this method and pass the result to Initialize.
    /// </summary>
    public override ViewModel CreateEmpty()
    {
        return new PlaceInfoViewModel(EventAggregator);
    }

    /// <summary>
    /// This method initializes the PlaceInfoViewModel and adds it to the manager that contains all
    /// objects.
    /// </summary>
    public virtual void InitializePlaceInfo(PlaceInfoViewModel viewModel) 
    {
        // Every command gets an action before the model is added to the manager. A command left
        // unwired here would not reach its handler.
        viewModel.RefreshData.Action = RefreshDataHandler;
        viewModel.AddLove.Action = AddLoveHandler;
        viewModel.RefreshCards.Action = RefreshCardsHandler;
        viewModel.RefreshComments.Action = RefreshCommentsHandler;
        viewModel.AddPublicComment.Action = AddPublicCommentHandler;
        viewModel.RefreshCommentSum.Action = RefreshCommentSumHandler;
        PlaceInfoViewModelManager.Add(viewModel);
    }

    // This method is called when a ViewModel is disposed so you should undo
    // anything you did in Initialize.
    public override void DisposingViewModel(ViewModel viewModel)
    {
        base.DisposingViewModel(viewModel);
        // Removes the model from the manager; the command actions stay on the disposed model.
        PlaceInfoViewModelManager.Remove(viewModel);
    }


    /// <summary>
    /// Invoke this method when you need to raise RefreshData
    /// </summary>
    public virtual void RefreshData(PlaceInfoViewModel viewModel)
    {
		
    }

    /// <summary>
    /// Invoke this method when you need to raise AddLove
    /// </summary>
    public virtual void AddLove(PlaceInfoViewModel viewModel)
    {
		
    }

    /// <summary>
    /// Invoke this method when you need to raise RefreshCards
    /// </summary>
    public virtual void RefreshCards(PlaceInfoViewModel viewModel)
    {
		
    }

    /// <summary>
    /// Invoke this method when you need to raise RefreshComments
    /// </summary>
    public virtual void RefreshComments(PlaceInfoViewModel viewModel)
    {
		
    }

    /// <summary>
    /// Invoke this method when you need to raise RefreshCommentSum
    /// </summary>
    public virtual void RefreshCommentSum(PlaceInfoViewModel viewModel)
    {
		
    }

    /// <summary>
    /// The `as` cast yields null when Sender is unset or is another type, so overrides can receive
    /// null.
    /// </summary>
    public virtual void RefreshDataHandler(RefreshDataCommand command)
    {
        RefreshData(command.Sender as PlaceInfoViewModel);
    }

    public virtual void AddLoveHandler(AddLoveCommand command)
    {
        AddLove(command.Sender as PlaceInfoViewModel);
    }

    public virtual void RefreshCardsHandler(RefreshCardsCommand command)
    {
        RefreshCards(command.Sender as PlaceInfoViewModel);
    }

    public virtual void RefreshCommentsHandler(RefreshCommentsCommand command)
    {
        RefreshComments(command.Sender as PlaceInfoViewModel);
    }

    public virtual void AddPublicCommentHandler(AddPublicCommentCommand command)
    {
        // The command's Argument is passed on unchanged as the string argument.
        AddPublicComment(command.Sender as PlaceInfoViewModel, command.Argument);
    }

    public virtual void RefreshCommentSumHandler(RefreshCommentSumCommand command)
    {
        RefreshCommentSum(command.Sender as PlaceInfoViewModel);
    }

    /// <summary>
    /// Invoke this method when you need to raise AddPublicComment
    /// </summary>
    public virtual void AddPublicComment(PlaceInfoViewModel viewModel,string arg)
    {
    }



}
}
