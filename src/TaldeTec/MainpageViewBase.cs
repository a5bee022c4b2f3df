// ReSharper disable once CheckNamespace

using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine.Serialization;
using UnityEngine;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using TaldeTec;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using uFrame.Kernel;


// ReSharper disable once CheckNamespace
namespace TaldeTec
{
/// <summary>
/// WARNING: DON'T EDIT THIS FILE!! 
/// This file is auto-generated and your changes will be overridden if the file is generated again.
/// </summary>
public class MainpageViewBase : ViewBase {

	/// <summary>
	/// FormerlySerializedAs keeps values saved under the old lowercase-t field name; Bind wires
	/// this object to the Locate signal.
	/// </summary>
	[FormerlySerializedAs("_Locatetarget")]
	[SerializeField]
	[HideInInspector]
	[UFGroup("Locate")]
	protected GameObject _LocateTarget;

	/// <summary>
	/// Target wired to the ARLocate signal; keeps data saved under the old field name.
	/// </summary>
	[FormerlySerializedAs("_ARLocatetarget")]
	[SerializeField]
	[HideInInspector]
	[UFGroup("ARLocate")]
	protected GameObject _ARLocateTarget;

	/// <summary>
	/// Target wired to the VirtualLoc signal; keeps data saved under the old field name.
	/// </summary>
	[FormerlySerializedAs("_VirtualLoctarget")]
	[SerializeField]
	[HideInInspector]
	[UFGroup("VirtualLoc")]
	protected GameObject _VirtualLocTarget;

	/// <summary>
	/// When false, Bind skips the Locate wiring, so the command can then be sent only through the
	/// Execute methods.
	/// </summary>
	[HideInInspector]
	[UFToggleGroup("Locate")]
	public bool _BindLocate = true;

	/// <summary>
	/// When false, Bind leaves the ARLocate target unwired.
	/// </summary>
	[HideInInspector]
	[UFToggleGroup("ARLocate")]
	public bool _BindARLocate = true;

	/// <summary>
	/// When false, Bind leaves the VirtualLoc target unwired.
	/// </summary>
	[HideInInspector]
	[UFToggleGroup("VirtualLoc")]
	public bool _BindVirtualLoc = true;

	/// <summary>
	/// This is the default identifier to use when the View.Identifier is not set and the View cannot 
	/// Resolve its ViewModel.
	/// </summary>
	public override string DefaultIdentifier {
		get {
			return base.DefaultIdentifier;
		}
	}

	public override System.Type ViewModelType {
		get {
			return typeof(MainpageViewModel);
		}
	}

	/// <summary>
	/// Casts ViewModelObject, giving null if none is set and throwing InvalidCastException if
	/// another view model type was assigned.
	/// </summary>
	public MainpageViewModel Mainpage {
		get { return (MainpageViewModel)ViewModelObject; }
	}

	protected override void InitializeViewModel(ViewModel model) {
		base.InitializeViewModel(model);
	}

	/// <summary>
	/// Each enabled toggle connects its target GameObject to the matching signal. The three use
	/// different uFrame helpers: point press for Locate, press for ARLocate and a plain binding for
	/// VirtualLoc.
	/// </summary>
	public override void Bind () {
		base.Bind ();
		if (_BindLocate)
		{
			this.BindGameObjectPointPressToCommand<LocateCommand>(_LocateTarget,
				Mainpage.Locate);
		}
		if(_BindARLocate)
		{
			this.BindGameObjectPressToCommand<ARLocateCommand>(_ARLocateTarget,
				Mainpage.ARLocate);
		}
		if(_BindVirtualLoc)
		{
		this.BindGameObjectToCommand<VirtualLocCommand>(_VirtualLocTarget,
				Mainpage.VirtualLoc);
		}
	}

	/// <summary>
	/// Builds a fresh command with Sender set to this view's model, so controller handlers receive
	/// the originating view model.
	/// </summary>
	public virtual void ExecuteLocate() {
		Mainpage.Locate.OnNext(new LocateCommand() { Sender=Mainpage });
	}

	public virtual void ExecuteARLocate() {
		Mainpage.ARLocate.OnNext(new ARLocateCommand() { Sender=Mainpage });
	}

	public virtual void ExecuteVirtualLoc() {
		Mainpage.VirtualLoc.OnNext(new VirtualLocCommand() { Sender=Mainpage });
	}

	/// <summary>
	/// For a caller-built command. Any Sender it already had is overwritten with this view's model
	/// before it is sent.
	/// </summary>
	public virtual void ExecuteLocate(LocateCommand command) {
		command.Sender = Mainpage;
		Mainpage.Locate.OnNext(command);
	}

	public virtual void ExecuteARLocate(ARLocateCommand command) {
		command.Sender = Mainpage;
		Mainpage.ARLocate.OnNext(command);
	}

	public virtual void ExecuteVirtualLoc(VirtualLocCommand command) {
		command.Sender = Mainpage;
		Mainpage.VirtualLoc.OnNext(command);
	}
}
}
