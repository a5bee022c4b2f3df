using TaldeTec;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;
using System.Collections.Generic;

namespace TaldeTec
{
	public class PathKnapsacksViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
		
		/// <summary>
		/// Wrapper behind IsProcessRefresh. It is null until Bind, like every P field here.
		/// </summary>
		private uFrame.MVVM.ViewModels.P<bool> _IsProcessRefreshProperty;
		
		private uFrame.MVVM.ViewModels.P<int> _SetMealIdProperty;
		
		/// <summary>
		/// The progress is stored as a float, while Process below holds it as a string. Nothing in
		/// this class keeps the two in step.
		/// </summary>
		private uFrame.MVVM.ViewModels.P<float> _ProcessValueProperty;
		
		private uFrame.MVVM.ViewModels.P<string> _ProcessProperty;
		
		private uFrame.MVVM.ViewModels.P<bool> _IsRefreshFiguresProperty;
		
		/// <summary>
		/// Reward collection, created in Bind and replaced by Read only on deep streams.
		/// </summary>
		private uFrame.MVVM.ViewModels.ModelCollection<SetmealProcessRewardViewModel> _ProcessRewards;
		
		private uFrame.MVVM.ViewModels.ModelCollection<FigureItemViewModel> _FigureItems;
		
		private uFrame.MVVM.ViewModels.Signal<GetFiguresCommand> _GetFigures;
		
		private uFrame.MVVM.ViewModels.Signal<PathFigureCheckCommand> _PathFigureCheck;
		
		public PathKnapsacksViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
				base(aggregator) {
		}
		
		/// <summary>
		/// The setter swaps the wrapper object itself, not its value. Bind later assigns a new
		/// wrapper regardless.
		/// </summary>
		public virtual uFrame.MVVM.ViewModels.P<bool> IsProcessRefreshProperty {
			get {
				return this._IsProcessRefreshProperty;
			}
			set {
				this._IsProcessRefreshProperty = value;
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
		
		public virtual uFrame.MVVM.ViewModels.P<float> ProcessValueProperty {
			get {
				return this._ProcessValueProperty;
			}
			set {
				this._ProcessValueProperty = value;
			}
		}
		
		public virtual uFrame.MVVM.ViewModels.P<string> ProcessProperty {
			get {
				return this._ProcessProperty;
			}
			set {
				this._ProcessProperty = value;
			}
		}
		
		public virtual uFrame.MVVM.ViewModels.P<bool> IsRefreshFiguresProperty {
			get {
				return this._IsRefreshFiguresProperty;
			}
			set {
				this._IsRefreshFiguresProperty = value;
			}
		}
		
		/// <summary>
		/// Delegates to IsProcessRefreshProperty.Value, so it throws a NullReferenceException
		/// before Bind. All five value accessors follow this pattern.
		/// </summary>
		public virtual bool IsProcessRefresh {
			get {
				return this.IsProcessRefreshProperty.Value;
			}
			set {
				this.IsProcessRefreshProperty.Value = value;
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
		
		public virtual float ProcessValue {
			get {
				return this.ProcessValueProperty.Value;
			}
			set {
				this.ProcessValueProperty.Value = value;
			}
		}
		
		public virtual string Process {
			get {
				return this.ProcessProperty.Value;
			}
			set {
				this.ProcessProperty.Value = value;
			}
		}
		
		public virtual bool IsRefreshFigures {
			get {
				return this.IsRefreshFiguresProperty.Value;
			}
			set {
				this.IsRefreshFiguresProperty.Value = value;
			}
		}
		
		public virtual uFrame.MVVM.ViewModels.ModelCollection<SetmealProcessRewardViewModel> ProcessRewards {
			get {
				return this._ProcessRewards;
			}
			set {
				this._ProcessRewards = value;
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
		
		public virtual uFrame.MVVM.ViewModels.Signal<GetFiguresCommand> GetFigures {
			get {
				return this._GetFigures;
			}
			set {
				this._GetFigures = value;
			}
		}
		
		public virtual uFrame.MVVM.ViewModels.Signal<PathFigureCheckCommand> PathFigureCheck {
			get {
				return this._PathFigureCheck;
			}
			set {
				this._PathFigureCheck = value;
			}
		}
		
		/// <summary>
		/// base.Bind runs first. The two signals are set through their virtual properties, and the
		/// five wrappers and two collections go directly to their fields. The wrapper names equal
		/// the serialization keys used by Read and Write.
		/// </summary>
		public override void Bind() {
			base.Bind();
			this.GetFigures = new uFrame.MVVM.ViewModels.Signal<GetFiguresCommand>(this);
			this.PathFigureCheck = new uFrame.MVVM.ViewModels.Signal<PathFigureCheckCommand>(this);
			this._IsProcessRefreshProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsProcessRefresh");
			this._SetMealIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "SetMealId");
			this._ProcessValueProperty = new uFrame.MVVM.ViewModels.P<float>(this, "ProcessValue");
			this._ProcessProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Process");
			this._IsRefreshFiguresProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsRefreshFigures");
			this._ProcessRewards = new uFrame.MVVM.ViewModels.ModelCollection<SetmealProcessRewardViewModel>(this, "ProcessRewards");
			this._FigureItems = new uFrame.MVVM.ViewModels.ModelCollection<FigureItemViewModel>(this, "FigureItems");
		}
		
		/// <summary>
		/// Takes no argument and emits a new GetFiguresCommand with no fields set. This matches the
		/// void ParameterType registered in FillCommands.
		/// </summary>
		public virtual void ExecuteGetFigures() {
			this.GetFigures.OnNext(new GetFiguresCommand());
		}
		
		/// <summary>
		/// Wraps the int in a PathFigureCheckCommand and sends it with OnNext. For example,
		/// ExecutePathFigureCheck(5) emits a command with Argument 5.
		/// </summary>
		public virtual void ExecutePathFigureCheck(int argument) {
			this.PathFigureCheck.OnNext(new PathFigureCheckCommand() {
						Argument = argument});
		}
		
		/// <summary>
		/// Scalars are read by the same keys Write uses, with ProcessValue read as a float. Each
		/// deep block clears its collection before AddRange, so loaded items replace the current
		/// ones. On a shallow stream both collections are left unchanged.
		/// </summary>
		public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
			base.Read(stream);
			this.IsProcessRefresh = stream.DeserializeBool("IsProcessRefresh");
			this.SetMealId = stream.DeserializeInt("SetMealId");
			this.ProcessValue = stream.DeserializeFloat("ProcessValue");
			this.Process = stream.DeserializeString("Process");
			this.IsRefreshFigures = stream.DeserializeBool("IsRefreshFigures");
			if (stream.DeepSerialize) {
				this.ProcessRewards.Clear();
				this.ProcessRewards.AddRange(stream.DeserializeObjectArray<SetmealProcessRewardViewModel>("ProcessRewards"));
			}
			// Checked separately from the rewards block, but with the same condition. Figures are
			// read after rewards, in the same order that Write emits them.
			if (stream.DeepSerialize) {
				this.FigureItems.Clear();
				this.FigureItems.AddRange(stream.DeserializeObjectArray<FigureItemViewModel>("FigureItems"));
			}
		}
		
		/// <summary>
		/// Keys, types and collection order mirror Read exactly. Any change on one side alone
		/// breaks round-trips for that member.
		/// </summary>
		public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
			base.Write(stream);
			stream.SerializeBool("IsProcessRefresh", this.IsProcessRefresh);
			stream.SerializeInt("SetMealId", this.SetMealId);
			stream.SerializeFloat("ProcessValue", this.ProcessValue);
			stream.SerializeString("Process", this.Process);
			stream.SerializeBool("IsRefreshFigures", this.IsRefreshFigures);
			if (stream.DeepSerialize) {
				stream.SerializeArray<SetmealProcessRewardViewModel>("ProcessRewards", this.ProcessRewards);
			}
			if (stream.DeepSerialize) {
				stream.SerializeArray<FigureItemViewModel>("FigureItems", this.FigureItems);
			}
		}
		
		/// <summary>
		/// GetFigures is registered with typeof(void) because its Execute method has no parameter.
		/// PathFigureCheck is registered with int.
		/// </summary>
		protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
			base.FillCommands(list);
			list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("GetFigures", this.GetFigures) {
						ParameterType = typeof(void)});
			list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("PathFigureCheck", this.PathFigureCheck) {
						ParameterType = typeof(int)});
		}
		
		protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
			base.FillProperties(list);
			// The scalar wrappers pass false for all four flags.
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsProcessRefreshProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._SetMealIdProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ProcessValueProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ProcessProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsRefreshFiguresProperty, false, false, false, false));
			// Both collections pass true for their first two flags, unlike the scalar wrappers
			// above.
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ProcessRewards, true, true, false, false));
			list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FigureItems, true, true, false, false));
		}
	}
	
	/// <summary>
	/// Concrete path knapsack view model. It adds nothing beyond passing the aggregator to the base
	/// class.
	/// </summary>
	public class PathKnapsacksViewModel : PathKnapsacksViewModelBase {
		
		public PathKnapsacksViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
				base(aggregator) {
		}
	}
}
