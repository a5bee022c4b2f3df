//  PublicPlaceDetailInfo Controller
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
/// Controller which is generated and operates on PublicPlaceDetailInfoViewModel.
/// Add custom methods and override methods to implement business logic for PublicPlaceDetailInfoControllerBase
/// </summary>
public class PublicPlaceDetailInfoControllerBase : uFrame.MVVM.Controller 
{
	
    /// <summary>
    /// Injected under the key "PublicPlaceDetailInfo". ViewModels, Add and Remove all depend on it
    /// being set.
    /// </summary>
    private IViewModelManager<PublicPlaceDetailInfoViewModel> _PublicPlaceDetailInfoViewModelManager;

    /// <summary>
    /// PublicPlaceDetailInfo ViewModel Manager.  Wrapper for ViewModel which handles Serialization, Creation, Disposing and Building all PublicPlaceDetailInfoViewModel Objects.
    /// </summary>
    [Inject("PublicPlaceDetailInfo")]
    public IViewModelManager<PublicPlaceDetailInfoViewModel> PublicPlaceDetailInfoViewModelManager
    {
        get { return _PublicPlaceDetailInfoViewModelManager; }
        set { _PublicPlaceDetailInfoViewModelManager = value; }
    }

    /// <summary>
    /// Returns all PublicPlaceDetailInfo ViewModel Objects in a flat array.
    /// </summary>
    public IEnumerable<PublicPlaceDetailInfoViewModel> PublicPlaceDetailInfoViewModels
    {
        get
        {
            return PublicPlaceDetailInfoViewModelManager.ViewModels;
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
    /// Called when a new PublicPlaceDetailInfoViewModel is being made.  A new PublicPlaceDetailInfoViewModel will
    /// be made when a new binding is added and there no element with the specified identifier
    /// available to be bound
    /// </summary>
    public override void Initialize(ViewModel viewModel)
    {
        // The cast throws if the framework passes a view model of another type.
        base.Initialize(viewModel);

        InitializePublicPlaceDetailInfo((PublicPlaceDetailInfoViewModel)viewModel);
    }

    /// <summary>
    /// This provides a way do create a ViewModel and pass it to the view manually.  This is helpful for
    /// creating items at runtime dynamically.
    /// </summary>    
    public virtual PublicPlaceDetailInfoViewModel CreatePublicPlaceDetailInfo()
    {
        // Uses a new Guid as the identifier each call, so an existing view model is never reused.
        return (PublicPlaceDetailInfoViewModel)Create(System.Guid.NewGuid().ToString());
    }

    /// <summary>
    /// This method gets called when the ViewModel framework needs to create a view model.  The core
    /// framework will call this method and pass the result to Initialize.
    /// </summary>
    public override ViewModel CreateEmpty()
    {
        return new PublicPlaceDetailInfoViewModel(EventAggregator);
    }

    /// <summary>
    /// This method initializes the PublicPlaceDetailInfoViewModel and adds it to the manager that contains all
    /// objects.
    /// </summary>
    public virtual void InitializePublicPlaceDetailInfo(PublicPlaceDetailInfoViewModel viewModel) 
    {
        // Wires IdChange and BackBtn before the model joins the manager. Any new command needs its
        // action set here.
        viewModel.IdChange.Action = IdChangeHandler;
        viewModel.BackBtn.Action = BackBtnHandler;
        PublicPlaceDetailInfoViewModelManager.Add(viewModel);
    }

    // This method is called when a ViewModel is disposed so you should undo
    // anything you did in Initialize.
    public override void DisposingViewModel(ViewModel viewModel)
    {
        base.DisposingViewModel(viewModel);
        // Undoes the Add made in InitializePublicPlaceDetailInfo.
        PublicPlaceDetailInfoViewModelManager.Remove(viewModel);
    }


    /// <summary>
    /// Invoke this method when you need to raise IdChange
    /// </summary>
    public virtual void IdChange(PublicPlaceDetailInfoViewModel viewModel)
    {
		
    }

    /// <summary>
    /// Invoke this method when you need to raise BackBtn
    /// </summary>
    public virtual void BackBtn(PublicPlaceDetailInfoViewModel viewModel)
    {
		
    }

    /// <summary>
    /// The `as` cast yields null when Sender is unset or is another type, so overrides can receive
    /// null.
    /// </summary>
    public virtual void IdChangeHandler(IdChangeCommand command)
    {
        IdChange(command.Sender as PublicPlaceDetailInfoViewModel);
    }

    /// <summary>
    /// The `as` cast yields null when Sender is unset or is another type, so overrides can receive
    /// null.
    /// </summary>
    public virtual void BackBtnHandler(BackBtnCommand command)
    {
        BackBtn(command.Sender as PublicPlaceDetailInfoViewModel);
    }



}
}
