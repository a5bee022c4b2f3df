/*
 * Holds the bindable state of a set-meal view (an intro string, a refresh flag, the set-meal type
 * and id, and a collection of item view models) and two commands that each carry an int. Bind must
 * run before any member is used, because it creates every observable wrapper and signal that the
 * plain accessors dereference. The Execute methods wrap an int in a command object and push it
 * through its signal. Read and Write move the scalars by string key and the item collection only
 * on deep streams, while FillCommands and FillProperties describe the same members to the
 * framework.
 */
using TaldeTec;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;
using System.Collections.Generic;

namespace TaldeTec
{
	public class FigureSetMealViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
		
		/// <summary>
		/// Observable wrapper behind Intro. It stays null until Bind creates it, so reading or
		/// writing Intro before Bind throws a NullReferenceException.
		/// </summary>
		private uFrame.MVVM.ViewModels.P<string> _IntroProperty;
		
		private uFrame.MVVM.ViewModels.P<bool> _IsRefreshViewProperty;
		
		private uFrame.MVVM.ViewModels.P<int> _SetMealTypeProperty;
		
		private uFrame.MVVM.ViewModels.P<int> _SetMealIdProperty;
		
		private uFrame.MVVM.ViewModels.ModelCollection<FigureSetMealItemViewModel> _FigureSetMealItems;
		
		private uFrame.MVVM.ViewModels.Signal<RefreshSetMealCommand> _RefreshSetMeal;
		
		private uFrame.MVVM.ViewModels.Signal<ChooseSetMealCommand> _ChooseSetMeal;
		
		public FigureSetMealViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
				base(aggregator) {
		}
		
		/// <summary>
		/// Setting this replaces the whole observable object, not its value. A later call to Bind
		/// overwrites it again with a fresh wrapper.
		/// </summary>
		public virtual uFrame.MVVM.ViewModels.P<string> IntroProperty {
			get {
				return this._IntroProperty;
			}
			set {
				this._IntroProperty = value;
			}
		}
		
		public virtual uFrame.MVVM.ViewModels.P<bool> IsRefreshViewProperty {
			get {
				return this._IsRefreshViewProperty;
			}
			set {
				this._IsRefreshViewProperty = value;
			}
		}
		
		public virtual uFrame.MVVM.ViewModels.P<int> SetMealTypeProperty {
			get {
				return this._SetMealTypeProperty;
			}
			set {
				this._SetMealTypeProperty = value;
			}
		}
		
		public virtual uFrame.MVVM.ViewModels.P<int> SetMealIdProperty {
			get {
				return this._SetMealIdProperty;
			}
			set {
				this._SetMealIdProperty = value;
			}
		}
		
		/// <summary>
		/// Reads and writes go through IntroProperty.Value, so a value set here lands in the
		/// wrapper that bindings observe. The three value accessors below follow the same pattern.
		/// </summary>
		public virtual string Intro {
			get {
				return this.IntroProperty.Value;
			}
			set {
				this.IntroProperty.Value = value;
			}
		}
		
		public virtual bool IsRefreshView {
			get {
				return this.IsRefreshViewProperty.Value;
			}
			set {
				this.IsRefreshViewProperty.Value = value;
			}
		}
		
		public virtual int SetMealType {
			get {
				return this.SetMealTypeProperty.Value;
			}
			set {
				this.SetMealTypeProperty.Value = value;
			}
		}
		
		public virtual int SetMealId {
			get {
				return this.SetMealIdProperty.Value;
			}
			set {
				this.SetMealIdProperty.Value = value;
			}
		}
		
		public virtual uFrame.MVVM.ViewModels.ModelCollection<FigureSetMealItemViewModel> FigureSetMealItems {
			get {
				return this._FigureSetMealItems;
			}
			set {
				this._FigureSetMealItems = value;
			}
		}
		
		public virtual uFrame.MVVM.ViewModels.Signal<RefreshSetMealCommand> RefreshSetMeal {
			get {
				return this._RefreshSetMeal;
			}
			set {
				this._RefreshSetMeal = value;
			}
		}
		
		public virtual uFrame.MVVM.ViewModels.Signal<ChooseSetMealCommand> ChooseSetMeal {
			get {
				return this._ChooseSetMeal;
			}
			set {
				this._ChooseSetMeal = value;
			}
		}
		
		/// <summary>
		/// Runs base.Bind first. It then assigns the signals through their virtual properties, so
		/// any override of those setters runs here, and assigns the value wrappers directly to
		/// their fields. Each wrapper is named with the same string that Read and Write use as its
		/// key.
		/// </summary>
		public override void Bind() {
			base.Bind();
			this.RefreshSetMeal = new uFrame.MVVM.ViewModels.Signal<RefreshSetMealCommand>(this);
			this.ChooseSetMeal = new uFrame.MVVM.ViewModels.Signal<ChooseSetMealCommand>(this);
			this._IntroProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Intro");
			this._IsRefreshViewProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsRefreshView");
			this._SetMealTypeProperty = new uFrame.MVVM.ViewModels.P<int>(this, "SetMealType");
			this._SetMealIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "SetMealId");
			this._FigureSetMealItems = new uFrame.MVVM.ViewModels.ModelCollection<FigureSetMealItemViewModel>(this, "FigureSetMealItems");
		}
		
		/// <summary>
		/// Wraps the argument in a new RefreshSetMealCommand and emits it with OnNext. For example,
		/// ExecuteRefreshSetMeal(3) sends one command whose Argument is 3. Calling it before Bind
		/// throws, because the signal is still null.
		/// </summary>
		public virtual void ExecuteRefreshSetMeal(int argument) {
			this.RefreshSetMeal.OnNext(new RefreshSetMealCommand() {
						Argument = argument});
		}
		
		public virtual void ExecuteChooseSetMeal(int argument) {
			this.ChooseSetMeal.OnNext(new ChooseSetMealCommand() {
						Argument = argument});
		}
		
		/// <summary>
		/// Scalars are read by the same keys that Write uses. Items are read only on a deep stream,
		/// and Clear runs before AddRange, so the collection is replaced rather than appended to.
		/// On a shallow stream the current items are left untouched.
		/// </summary>
		public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
			base.Read(stream);
			this.Intro = stream.DeserializeString("Intro");
			this.IsRefreshView = stream.DeserializeBool("IsRefreshView");
			this.SetMealType = stream.DeserializeInt("SetMealType");
			this.SetMealId = stream.DeserializeInt("SetMealId");
			if (stream.DeepSerialize) {
				this.FigureSetMealItems.Clear();
				this.FigureSetMealItems.AddRange(stream.DeserializeObjectArray<FigureSetMealItemViewModel>("FigureSetMealItems"));
			}
		}
		
		/// <summary>
		/// The key strings and the DeepSerialize check mirror Read. Renaming a key on only one side
		/// breaks a round trip for that value.
		/// </summary>
		public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
			base.Write(stream);
			stream.SerializeString("Intro", this.Intro);
			stream.SerializeBool("IsRefreshView", this.IsRefreshView);
			stream.SerializeInt("SetMealType", this.SetMealType);
			stream.SerializeInt("SetMealId", this.SetMealId);
			if (stream.DeepSerialize) {
				stream.SerializeArray<FigureSetMealItemViewModel>("FigureSetMealItems", this.FigureSetMealItems);
			}
		}
		
		/// <summary>
		/// Both commands are registered with an int ParameterType, which matches the int argument
		/// of their Execute methods.
		/// </summary>
		protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
			base.FillCommands(list);
			list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("RefreshSetMeal", this.RefreshSetMeal) {
						ParameterType = typeof(int)});
			list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ChooseSetMeal", this.ChooseSetMeal) {
						ParameterType = typeof(int)});
		}
		
		protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
			base.FillProperties(list);
			// Each scalar wrapper passes false for all four flags, while the item collection below
			// passes true for the first two.
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IntroProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsRefreshViewProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._SetMealTypeProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._SetMealIdProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FigureSetMealItems, true, true, false, false));
		}
	}
	
	/// <summary>
	/// Concrete type built from an event aggregator. All members and behaviour come from the base
	/// class.
	/// </summary>
	public class FigureSetMealViewModel : FigureSetMealViewModelBase {
		
		public FigureSetMealViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
				base(aggregator) {
		}
	}
}
