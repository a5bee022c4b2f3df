/*
 * Holds six observable values (a name, an icon name, two ints and two flags) on the uFrame MVVM
 * ViewModel, with no commands of its own. Bind creates each P<T> wrapper and must precede any use
 * of the plain properties, Read or Write, which all dereference those wrappers. Read and Write
 * round-trip the values under keys matching the names given in Bind. FillProperties lists the
 * wrapper fields for the base class.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel.Serialization;


namespace TaldeTec {
    public class FigureItemViewModelBase : ViewModel
    {
        /// <summary>
        /// All six wrappers are null until Bind runs; a wrapper assigned through its accessor
        /// before then is overwritten by Bind.
        /// </summary>
        private P<string> _NameProperty;
        private P<string> _BackIconProperty;
        private P<bool> _IsCheckProperty;
        private P<int> _FigureIdProperty;
        private P<int> _ExploreIdProperty;
        private P<bool> _IsObtainProperty;

        public FigureItemViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
	    	}

        public virtual P<string> NameProperty
        {
            get { return _NameProperty; }
            set { _NameProperty = value; }
        }
        public virtual P<string> BackIconProperty
        {
            get { return _BackIconProperty; }
            set { _BackIconProperty = value; }
        }
        public virtual P<bool> IsCheckProperty
        {
            get { return _IsCheckProperty; }
            set { _IsCheckProperty = value; }
        }
        public virtual P<int> FigureIdProperty
        {
            get { return _FigureIdProperty; }
            set { _FigureIdProperty = value; }
        }
        public virtual P<int> ExploreIdProperty
        {
            get { return _ExploreIdProperty; }
            set { _ExploreIdProperty = value; }
        }
        public virtual P<bool> IsObtainProperty
        {
            get { return _IsObtainProperty; }
            set { _IsObtainProperty = value; }
        }



        
        public virtual string Name
        {
            get { return NameProperty.Value; }
            set { NameProperty.Value = value; }
        }
        public virtual string BackIcon
        {
            get { return BackIconProperty.Value; }
            set { BackIconProperty.Value = value; }
        }
        /// <summary>
        /// IsCheck and IsObtain are separate flags; nothing in this class sets one from the other.
        /// </summary>
        public virtual bool IsCheck
        {
            get { return IsCheckProperty.Value; }
            set { IsCheckProperty.Value = value; }
        }
        public virtual int FigureId
        {
            get { return FigureIdProperty.Value; }
            set { FigureIdProperty.Value = value; }
        }
        public virtual int ExploreId
        {
            get { return ExploreIdProperty.Value; }
            set { ExploreIdProperty.Value = value; }
        }
        public virtual bool IsObtain
        {
            get { return IsObtainProperty.Value; }
            set { IsObtainProperty.Value = value; }
        }
        

		/// <summary>
		/// Calls base.Bind, then replaces every wrapper with a new one named by its Read and Write
		/// key. A second call leaves holders of the old wrappers detached from these properties.
		/// </summary>
		public override void Bind() {
			base.Bind();
			
			_NameProperty = new P<string>(this, "Name");
			_BackIconProperty = new P<string>(this, "BackIcon");
			_IsCheckProperty = new P<bool>(this, "IsCheck");
			_FigureIdProperty = new P<int>(this, "FigureId");
			_ExploreIdProperty = new P<int>(this, "ExploreId");
			_IsObtainProperty = new P<bool>(this, "IsObtain");
		}
        

		/// <summary>
		/// Reads the base state first, then each value by the key Write used; a stream written with
		/// FigureId 3 and IsCheck true restores 3 and true.
		/// </summary>
		public override void Read(ISerializerStream stream) {
			base.Read(stream);
			Name = stream.DeserializeString("Name");
			BackIcon = stream.DeserializeString("BackIcon");
			IsCheck = stream.DeserializeBool("IsCheck");
			FigureId = stream.DeserializeInt("FigureId");
			ExploreId = stream.DeserializeInt("ExploreId");
			IsObtain = stream.DeserializeBool("IsObtain");
		}

		public override void Write(ISerializerStream stream) {
			base.Write(stream);
			stream.SerializeString("Name",  Name);
			stream.SerializeString("BackIcon",  BackIcon);
			stream.SerializeBool("IsCheck",  IsCheck);
			stream.SerializeInt("FigureId",  FigureId);
			stream.SerializeInt("ExploreId",  ExploreId);
			stream.SerializeBool("IsObtain",  IsObtain);
		}
        /// <summary>
        /// Adds no commands beyond what the base class lists.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        /// <summary>
        /// Registers the six private wrapper fields, each with the same four false flags. Because
        /// it reads fields, not accessors, it ignores any subclass override of the accessors.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_BackIconProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsCheckProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_FigureIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ExploreIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsObtainProperty, false, false, false, false));
        }
    }
}
