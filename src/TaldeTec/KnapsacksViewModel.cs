using TaldeTec;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;
using System.Collections.Generic;

namespace TaldeTec
{
	public class KnapsacksViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
		
		/// <summary>
		/// Wrapper behind AllSum. Like the other P fields it is null until Bind, and the totals are
		/// held as strings, so no arithmetic is done on them here.
		/// </summary>
		private uFrame.MVVM.ViewModels.P<string> _AllSumProperty;
		
		private uFrame.MVVM.ViewModels.P<string> _BuildSumProperty;
		
		private uFrame.MVVM.ViewModels.P<bool> _IsCheckProperty;
		
		private uFrame.MVVM.ViewModels.P<string> _ObjectSumProperty;
		
		private uFrame.MVVM.ViewModels.P<string> _PersonSumProperty;
		
		private uFrame.MVVM.ViewModels.P<bool> _IsRefreshProperty;
		
		private uFrame.MVVM.ViewModels.P<string> _MusicSumProperty;
		
		/// <summary>
		/// Figure item collection. It is created in Bind and is refilled by Read only on deep
		/// streams.
		/// </summary>
		private uFrame.MVVM.ViewModels.ModelCollection<FigureItemViewModel> _FigureItems;
		
		private uFrame.MVVM.ViewModels.Signal<GetKnapsacksCommand> _GetKnapsacks;
		
		private uFrame.MVVM.ViewModels.Signal<FigureCheckCommand> _FigureCheck;
		
		private uFrame.MVVM.ViewModels.Signal<ChangeFiguresCommand> _ChangeFigures;
		
		public KnapsacksViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
				base(aggregator) {
		}
		
		/// <summary>
		/// The setter swaps the wrapper object itself. Bindings attached to the old wrapper do not
		/// follow the new one, and Bind later assigns a fresh wrapper anyway.
		/// </summary>
		public virtual uFrame.MVVM.ViewModels.P<string> AllSumProperty {
			get {
				return this._AllSumProperty;
			}
			set {
				this._AllSumProperty = value;
			}
		}
		
		public virtual uFrame.MVVM.ViewModels.P<string> BuildSumProperty {
			get {
				return this._BuildSumProperty;
			}
			set {
				this._BuildSumProperty = value;
			}
		}
		
		public virtual uFrame.MVVM.ViewModels.P<bool> IsCheckProperty {
			get {
				return this._IsCheckProperty;
			}
			set {
				this._IsCheckProperty = value;
			}
		}
		
		public virtual uFrame.MVVM.ViewModels.P<string> ObjectSumProperty {
			get {
				return this._ObjectSumProperty;
			}
			set {
				this._ObjectSumProperty = value;
			}
		}
		
		public virtual uFrame.MVVM.ViewModels.P<string> PersonSumProperty {
			get {
				return this._PersonSumProperty;
			}
			set {
				this._PersonSumProperty = value;
			}
		}
		
		public virtual uFrame.MVVM.ViewModels.P<bool> IsRefreshProperty {
			get {
				return this._IsRefreshProperty;
			}
			set {
				this._IsRefreshProperty = value;
			}
		}
		
		public virtual uFrame.MVVM.ViewModels.P<string> MusicSumProperty {
			get {
				return this._MusicSumProperty;
			}
			set {
				this._MusicSumProperty = value;
			}
		}
		
		/// <summary>
		/// Gets and sets through AllSumProperty.Value, so it throws a NullReferenceException if
		/// used before Bind. Every value accessor in this class works the same way.
		/// </summary>
		public virtual string AllSum {
			get {
				return this.AllSumProperty.Value;
			}
			set {
				this.AllSumProperty.Value = value;
			}
		}
		
		public virtual string BuildSum {
			get {
				return this.BuildSumProperty.Value;
			}
			set {
				this.BuildSumProperty.Value = value;
			}
		}
		
		public virtual bool IsCheck {
			get {
				return this.IsCheckProperty.Value;
			}
			set {
				this.IsCheckProperty.Value = value;
			}
		}
		
		public virtual string ObjectSum {
			get {
				return this.ObjectSumProperty.Value;
			}
			set {
				this.ObjectSumProperty.Value = value;
			}
		}
		
		public virtual string PersonSum {
			get {
				return this.PersonSumProperty.Value;
			}
			set {
				this.PersonSumProperty.Value = value;
			}
		}
		
		public virtual bool IsRefresh {
			get {
				return this.IsRefreshProperty.Value;
			}
			set {
				this.IsRefreshProperty.Value = value;
			}
		}
		
		public virtual string MusicSum {
			get {
				return this.MusicSumProperty.Value;
			}
			set {
				this.MusicSumProperty.Value = value;
			}
		}
		
		public virtual uFrame.MVVM.ViewModels.ModelCollection<FigureItemViewModel> FigureItems {
			get {
				return this._FigureItems;
			}
			set {
				this._FigureItems = value;
			}
		}
		
		public virtual uFrame.MVVM.ViewModels.Signal<GetKnapsacksCommand> GetKnapsacks {
			get {
				return this._GetKnapsacks;
			}
			set {
				this._GetKnapsacks = value;
			}
		}
		
		public virtual uFrame.MVVM.ViewModels.Signal<FigureCheckCommand> FigureCheck {
			get {
				return this._FigureCheck;
			}
			set {
				this._FigureCheck = value;
			}
		}
		
		public virtual uFrame.MVVM.ViewModels.Signal<ChangeFiguresCommand> ChangeFigures {
			get {
				return this._ChangeFigures;
			}
			set {
				this._ChangeFigures = value;
			}
		}
		
		/// <summary>
		/// base.Bind runs first. The three signals are assigned through their virtual properties,
		/// so setter overrides run here, and the seven wrappers and the collection go straight to
		/// their fields. The name passed to each wrapper is the same string used as its
		/// serialization key.
		/// </summary>
		public override void Bind() {
			base.Bind();
			this.GetKnapsacks = new uFrame.MVVM.ViewModels.Signal<GetKnapsacksCommand>(this);
			this.FigureCheck = new uFrame.MVVM.ViewModels.Signal<FigureCheckCommand>(this);
			this.ChangeFigures = new uFrame.MVVM.ViewModels.Signal<ChangeFiguresCommand>(this);
			this._AllSumProperty = new uFrame.MVVM.ViewModels.P<string>(this, "AllSum");
			this._BuildSumProperty = new uFrame.MVVM.ViewModels.P<string>(this, "BuildSum");
			this._IsCheckProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsCheck");
			this._ObjectSumProperty = new uFrame.MVVM.ViewModels.P<string>(this, "ObjectSum");
			this._PersonSumProperty = new uFrame.MVVM.ViewModels.P<string>(this, "PersonSum");
			this._IsRefreshProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsRefresh");
			this._MusicSumProperty = new uFrame.MVVM.ViewModels.P<string>(this, "MusicSum");
			this._FigureItems = new uFrame.MVVM.ViewModels.ModelCollection<FigureItemViewModel>(this, "FigureItems");
		}
		
		/// <summary>
		/// Sends one GetKnapsacksCommand carrying the argument. For example, ExecuteGetKnapsacks(2)
		/// emits a command with Argument 2 on the GetKnapsacks signal.
		/// </summary>
		public virtual void ExecuteGetKnapsacks(int argument) {
			this.GetKnapsacks.OnNext(new GetKnapsacksCommand() {
						Argument = argument});
		}
		
		/// <summary>
		/// Same pattern for FigureCheck: the int becomes the command's Argument and goes out
		/// through OnNext. It throws before Bind, because the signal is still null.
		/// </summary>
		public virtual void ExecuteFigureCheck(int argument) {
			this.FigureCheck.OnNext(new FigureCheckCommand() {
						Argument = argument});
		}
		
		/// <summary>
		/// Emits a ChangeFiguresCommand with the given Argument through the ChangeFigures signal.
		/// </summary>
		public virtual void ExecuteChangeFigures(int argument) {
			this.ChangeFigures.OnNext(new ChangeFiguresCommand() {
						Argument = argument});
		}
		
		/// <summary>
		/// Reads the seven scalars in the same key order that Write uses. When the stream is deep,
		/// FigureItems is cleared and then refilled, so stale items never mix with the loaded ones.
		/// When it is shallow, the existing items stay as they are.
		/// </summary>
		public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
			base.Read(stream);
			this.AllSum = stream.DeserializeString("AllSum");
			this.BuildSum = stream.DeserializeString("BuildSum");
			this.IsCheck = stream.DeserializeBool("IsCheck");
			this.ObjectSum = stream.DeserializeString("ObjectSum");
			this.PersonSum = stream.DeserializeString("PersonSum");
			this.IsRefresh = stream.DeserializeBool("IsRefresh");
			this.MusicSum = stream.DeserializeString("MusicSum");
			if (stream.DeepSerialize) {
				this.FigureItems.Clear();
				this.FigureItems.AddRange(stream.DeserializeObjectArray<FigureItemViewModel>("FigureItems"));
			}
		}
		
		/// <summary>
		/// Writes the same seven keys as Read, and the figure array only on a deep stream. A key or
		/// condition changed on one side alone would lose that value on the next read.
		/// </summary>
		public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
			base.Write(stream);
			stream.SerializeString("AllSum", this.AllSum);
			stream.SerializeString("BuildSum", this.BuildSum);
			stream.SerializeBool("IsCheck", this.IsCheck);
			stream.SerializeString("ObjectSum", this.ObjectSum);
			stream.SerializeString("PersonSum", this.PersonSum);
			stream.SerializeBool("IsRefresh", this.IsRefresh);
			stream.SerializeString("MusicSum", this.MusicSum);
			if (stream.DeepSerialize) {
				stream.SerializeArray<FigureItemViewModel>("FigureItems", this.FigureItems);
			}
		}
		
		/// <summary>
		/// Registers three commands, each with an int ParameterType that matches its Execute
		/// method's argument.
		/// </summary>
		protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
			base.FillCommands(list);
			list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("GetKnapsacks", this.GetKnapsacks) {
						ParameterType = typeof(int)});
			list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("FigureCheck", this.FigureCheck) {
						ParameterType = typeof(int)});
			list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ChangeFigures", this.ChangeFigures) {
						ParameterType = typeof(int)});
		}
		
		protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
			base.FillProperties(list);
			// The scalar wrappers pass false for all four flags.
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._AllSumProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._BuildSumProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsCheckProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ObjectSumProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._PersonSumProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsRefreshProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._MusicSumProperty, false, false, false, false));
			// Unlike the scalars, the collection passes true for its first two flags.
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FigureItems, true, true, false, false));
		}
	}
	
	/// <summary>
	/// Concrete knapsack view model. It only forwards the aggregator to the base class, which holds
	/// all state and behaviour.
	/// </summary>
	public class KnapsacksViewModel : KnapsacksViewModelBase {
		
		public KnapsacksViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
				base(aggregator) {
		}
	}
}
