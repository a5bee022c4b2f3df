//  ClickPlaceController Controller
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
/// Controller which is generated and operates on ClickPlaceViewModel.
/// Add custom methods and override methods to implement business logic for ClickPlaceControllerBase
/// </summary>
public class ClickPlaceControllerBase : uFrame.MVVM.Controller 
{
	
    /// <summary>
    /// Injected under the key "ClickPlace". ViewModels, Add and Remove all depend on it being set.
    /// </summary>
    private IViewModelManager<ClickPlaceViewModel> _ClickPlaceViewModelManager;

    /// <summary>
    /// ClickPlace ViewModel Manager.  Wrapper for ViewModel which handles Serialization, Creation, Disposing and Building all ClickPlaceViewModel Objects.
    /// </summary>
    [Inject("ClickPlace")]
    public IViewModelManager<ClickPlaceViewModel> ClickPlaceViewModelManager
    {
        get { return _ClickPlaceViewModelManager; }
        set { _ClickPlaceViewModelManager = value; }
    }

    /// <summary>
    /// Returns all ClickPlace ViewModel Objects in a flat array.
    /// </summary>
    public IEnumerable<ClickPlaceViewModel> ClickPlaceViewModels
    {
        get
        {
            return ClickPlaceViewModelManager.ViewModels;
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
    /// Called when a new ClickPlaceViewModel is being made.  A new ClickPlaceViewModel will
    /// be made when a new binding is added and there no element with the specified identifier
    /// available to be bound
    /// </summary>
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);

        InitializeClickPlace((ClickPlaceViewModel)viewModel);
    }

    /// <summary>
    /// This provides a way do create a ViewModel and pass it to the view manually.  This is helpful for
    /// creating items at runtime dynamically.
    /// </summary>    
    public virtual ClickPlaceViewModel CreateClickPlace()
    {
        // Uses a new Guid as the identifier each call, so an existing view model is never reused.
        return (ClickPlaceViewModel)Create(System.Guid.NewGuid().ToString());
    }

    /// <summary>
    /// This method gets called when the ViewModel framework needs to create a view model.  The core
    /// framework will call this method and pass the result to Initialize.
    /// </summary>
    public override ViewModel CreateEmpty()
    {
        // Only constructs the model; Initialize then registers it with the manager.
        return new ClickPlaceViewModel(EventAggregator);
    }

    /// <summary>
    /// This method initializes the ClickPlaceViewModel and adds it to the manager that contains all
    /// objects.
    /// </summary>
    public virtual void InitializeClickPlace(ClickPlaceViewModel viewModel) 
    {
        // No command actions are wired here; the view model is only added to the manager.
        ClickPlaceViewModelManager.Add(viewModel);
    }

    // This method is called when a ViewModel is disposed so you should undo
    // anything you did in Initialize.
    public override void DisposingViewModel(ViewModel viewModel)
    {
        // Undoes the Add made in InitializeClickPlace.
        base.DisposingViewModel(viewModel);
        ClickPlaceViewModelManager.Remove(viewModel);
    }


    /// <summary>
    /// Invoke this method when you need to raise showContent
    /// </summary>
    public virtual void showContent(ClickPlaceViewModel viewModel,int arg)
    {
    }



}
}
