/*
 * Holds eight observable values, five ints and three strings, on the uFrame MVVM ViewModel, with
 * no commands. Bind creates each P<T> wrapper and must run before the plain properties, Read or
 * Write are used, since each of them dereferences a wrapper. Read and Write round-trip the values
 * under string keys that match the names given in Bind. FillProperties hands the private wrapper
 * fields to the base class.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel.Serialization;


namespace TaldeTec {
    public class FigureSetMealItemViewModelBase : ViewModel
    {
        /// <summary>
        /// Every wrapper is null until Bind assigns it; before then the plain property accessors
        /// throw NullReferenceException.
        /// </summary>
        private P<int> _HardLevelProperty;
        private P<string> _NameProperty;
        private P<int> _FigureNumProperty;
        private P<string> _DetailIconNameProperty;
        private P<string> _CoverProperty;
        /// <summary>
        /// CompleteNum and FigureNum are stored independently; no code here checks one against the
        /// other or against any range.
        /// </summary>
        private P<int> _CompleteNumProperty;
        private P<int> _SetMealTypeProperty;
        private P<int> _SetMealIdProperty;

        public FigureSetMealItemViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
	    	}

        public virtual P<int> HardLevelProperty
        {
            get { return _HardLevelProperty; }
            set { _HardLevelProperty = value; }
        }
        public virtual P<string> NameProperty
        {
            get { return _NameProperty; }
            set { _NameProperty = value; }
        }
        public virtual P<int> FigureNumProperty
        {
            get { return _FigureNumProperty; }
            set { _FigureNumProperty = value; }
        }
        public virtual P<string> DetailIconNameProperty
        {
            get { return _DetailIconNameProperty; }
            set { _DetailIconNameProperty = value; }
        }
        public virtual P<string> CoverProperty
        {
            get { return _CoverProperty; }
            set { _CoverProperty = value; }
        }
        public virtual P<int> CompleteNumProperty
        {
            get { return _CompleteNumProperty; }
            set { _CompleteNumProperty = value; }
        }
        public virtual P<int> SetMealTypeProperty
        {
            get { return _SetMealTypeProperty; }
            set { _SetMealTypeProperty = value; }
        }
        public virtual P<int> SetMealIdProperty
        {
            get { return _SetMealIdProperty; }
            set { _SetMealIdProperty = value; }
        }



        
        /// <summary>
        /// Goes through the virtual HardLevelProperty accessor. A subclass override of that
        /// accessor changes what this reads and writes, while FillProperties still lists the field.
        /// </summary>
        public virtual int HardLevel
        {
            get { return HardLevelProperty.Value; }
            set { HardLevelProperty.Value = value; }
        }
        public virtual string Name
        {
            get { return NameProperty.Value; }
            set { NameProperty.Value = value; }
        }
        public virtual int FigureNum
        {
            get { return FigureNumProperty.Value; }
            set { FigureNumProperty.Value = value; }
        }
        public virtual string DetailIconName
        {
            get { return DetailIconNameProperty.Value; }
            set { DetailIconNameProperty.Value = value; }
        }
        public virtual string Cover
        {
            get { return CoverProperty.Value; }
            set { CoverProperty.Value = value; }
        }
        public virtual int CompleteNum
        {
            get { return CompleteNumProperty.Value; }
            set { CompleteNumProperty.Value = value; }
        }
        public virtual int SetMealType
        {
            get { return SetMealTypeProperty.Value; }
            set { SetMealTypeProperty.Value = value; }
        }
        public virtual int SetMealId
        {
            get { return SetMealIdProperty.Value; }
            set { SetMealIdProperty.Value = value; }
        }
        

		/// <summary>
		/// Calls base.Bind, then creates the eight wrappers straight into the fields, each named by
		/// the key Read and Write use. Any wrapper set earlier through an accessor is replaced.
		/// </summary>
		public override void Bind() {
			base.Bind();
			
			_HardLevelProperty = new P<int>(this, "HardLevel");
			_NameProperty = new P<string>(this, "Name");
			_FigureNumProperty = new P<int>(this, "FigureNum");
			_DetailIconNameProperty = new P<string>(this, "DetailIconName");
			_CoverProperty = new P<string>(this, "Cover");
			_CompleteNumProperty = new P<int>(this, "CompleteNum");
			_SetMealTypeProperty = new P<int>(this, "SetMealType");
			_SetMealIdProperty = new P<int>(this, "SetMealId");
		}
        

		/// <summary>
		/// Reads base state first, then each value by its Write key; a stream holding SetMealId 12
		/// and HardLevel 2 restores 12 and 2.
		/// </summary>
		public override void Read(ISerializerStream stream) {
			base.Read(stream);
			HardLevel = stream.DeserializeInt("HardLevel");
			Name = stream.DeserializeString("Name");
			FigureNum = stream.DeserializeInt("FigureNum");
			DetailIconName = stream.DeserializeString("DetailIconName");
			Cover = stream.DeserializeString("Cover");
			CompleteNum = stream.DeserializeInt("CompleteNum");
			SetMealType = stream.DeserializeInt("SetMealType");
			SetMealId = stream.DeserializeInt("SetMealId");
		}

		/// <summary>
		/// Writes base state first and then the eight values, in the same order and under the same
		/// keys that Read expects.
		/// </summary>
		public override void Write(ISerializerStream stream) {
			base.Write(stream);
			stream.SerializeInt("HardLevel",  HardLevel);
			stream.SerializeString("Name",  Name);
			stream.SerializeInt("FigureNum",  FigureNum);
			stream.SerializeString("DetailIconName",  DetailIconName);
			stream.SerializeString("Cover",  Cover);
			stream.SerializeInt("CompleteNum",  CompleteNum);
			stream.SerializeInt("SetMealType",  SetMealType);
			stream.SerializeInt("SetMealId",  SetMealId);
		}
        /// <summary>
        /// Contributes no commands of its own.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        /// <summary>
        /// Registers all eight wrapper fields after the base entries, each with the same four false
        /// flags. An entry added here also needs its wrapper created in Bind, or a null is
        /// registered.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_HardLevelProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_FigureNumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DetailIconNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CoverProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CompleteNumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_SetMealTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_SetMealIdProperty, false, false, false, false));
        }
    }
}
