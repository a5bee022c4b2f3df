/*
 * Main page view model exposing three parameterless command signals: Locate, ARLocate and
 * VirtualLoc. The signals are created only in Bind, so they stay null until Bind has run. The
 * Execute methods and FillCommands rely on that. No properties are serialized beyond the base.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel.Serialization;
using uFrame.Kernel;

namespace TaldeTec
{
/// <summary>
/// ViewModel which uses serialization for its properties, signals, and commands.
/// </summary>
public class MainpageViewModelBase : ViewModel {

	private Signal<LocateCommand> _Locate;

	private Signal<ARLocateCommand> _ARLocate;

	private Signal<VirtualLocCommand> _VirtualLoc;

	public MainpageViewModelBase(IEventAggregator aggregator) : base(aggregator) {
	}

	

	/// <summary>
	/// Virtual with a public setter, so a subclass or caller can replace the signal; Bind
	/// overwrites it anyway.
	/// </summary>
	public virtual Signal<LocateCommand> Locate
	{
		get { return _Locate; }
		set { _Locate = value; }
	}

	public virtual Signal<ARLocateCommand> ARLocate
	{
		get { return _ARLocate; }
		set { _ARLocate = value; }
	}

	public virtual Signal<VirtualLocCommand> VirtualLoc
	{
		get { return _VirtualLoc; }
		set { _VirtualLoc = value; }
	}

	/// <summary>
	/// Each Bind call replaces any existing signal with a new one owned by this view model.
	/// </summary>
	public override void Bind() {
		base.Bind();
		Locate = new Signal<LocateCommand>(this);
		ARLocate = new Signal<ARLocateCommand>(this);
		VirtualLoc = new Signal<VirtualLocCommand>(this);
	}

	/// <summary>
	/// Unlike the view's Execute methods, this sends a command whose Sender is left unset.
	/// </summary>
	public virtual void ExecuteLocate() {
		Locate.OnNext(new LocateCommand());
	}

	public virtual void ExecuteARLocate() {
		ARLocate.OnNext(new ARLocateCommand());
	}

	public virtual void ExecuteVirtualLoc() {
		VirtualLoc.OnNext(new VirtualLocCommand());
	}

	public override void Read(ISerializerStream stream) {
		base.Read(stream);
	}

	public override void Write(ISerializerStream stream) {
		base.Write(stream);
	}


	/// <summary>
	/// Lists each signal under its name. The entries hold the signal objects current at call time.
	/// </summary>
	protected override void FillCommands(List<ViewModelCommandInfo> list)
	{
		base.FillCommands(list);
		// ParameterType void marks a command that carries no argument.
		list.Add(new ViewModelCommandInfo ("Locate", Locate) { ParameterType = typeof(void) } );
		list.Add(new ViewModelCommandInfo ("ARLocate", ARLocate) { ParameterType = typeof(void) } );
		list.Add(new ViewModelCommandInfo ("VirtualLoc", VirtualLoc) { ParameterType = typeof(void) } );
	}

	protected override void FillProperties(List<ViewModelPropertyInfo> list)
	{
		base.FillProperties(list);
	}
}
}
