/*
 * Holds four bindable values for one figure entry (two integer ids, a got flag and an icon name),
 * each wrapped in a P<T> owned by the view model. Bind must run before anything else, because it
 * creates the wrappers that the plain value properties and the serialization methods read through.
 * Write stores each value under a fixed string key, and Read restores them under the same keys
 * after the base class has handled its own data. FillProperties reports the four wrappers to the
 * base class, and FillCommands adds no commands of its own.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;
    using System.Collections.Generic;
    
    
    public class ExploreFigureItemViewModelBase : ViewModel
    {
        
        /// <summary>
        /// Backing wrapper for FigureId. It stays null until Bind assigns it, so the FigureId
        /// getter and setter throw NullReferenceException before then; the other three fields
        /// follow the same rule.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<int> _FigureIdProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _ExploreIdProperty;
        
        private uFrame.MVVM.ViewModels.P<bool> _IsGotProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _IconNameProperty;
        
        public ExploreFigureItemViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// Exposes the wrapper itself rather than its value. The setter replaces the wrapper
        /// object, and FillProperties and the FigureId value property then use the replacement.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<int> FigureIdProperty
        {
            get
            {
                return _FigureIdProperty;
            }
            set
            {
                _FigureIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> ExploreIdProperty
        {
            get
            {
                return _ExploreIdProperty;
            }
            set
            {
                _ExploreIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> IsGotProperty
        {
            get
            {
                return _IsGotProperty;
            }
            set
            {
                _IsGotProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> IconNameProperty
        {
            get
            {
                return _IconNameProperty;
            }
            set
            {
                _IconNameProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes through FigureIdProperty.Value, so it needs the wrapper to exist. A
        /// derived class that overrides FigureIdProperty also changes where this value is kept.
        /// </summary>
        public virtual int FigureId
        {
            get
            {
                return this.FigureIdProperty.Value;
            }
            set
            {
                this.FigureIdProperty.Value = value;
            }
        }
        
        public virtual int ExploreId
        {
            get
            {
                return this.ExploreIdProperty.Value;
            }
            set
            {
                this.ExploreIdProperty.Value = value;
            }
        }
        
        public virtual bool IsGot
        {
            get
            {
                return this.IsGotProperty.Value;
            }
            set
            {
                this.IsGotProperty.Value = value;
            }
        }
        
        public virtual string IconName
        {
            get
            {
                return this.IconNameProperty.Value;
            }
            set
            {
                this.IconNameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Calls base.Bind first, then creates one wrapper per value, each named with the same
        /// string that Read and Write use as its key. Calling Bind again replaces all four wrappers
        /// with new ones.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this._FigureIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "FigureId");
            this._ExploreIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "ExploreId");
            this._IsGotProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsGot");
            this._IconNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "IconName");
        }
        
        /// <summary>
        /// Lets the base class read its data first, then assigns each value through its property.
        /// The key strings must match those in Write, because each value is looked up by its key.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            this.FigureId = stream.DeserializeInt("FigureId");
            this.ExploreId = stream.DeserializeInt("ExploreId");
            this.IsGot = stream.DeserializeBool("IsGot");
            this.IconName = stream.DeserializeString("IconName");
        }
        
        /// <summary>
        /// Mirrors Read: base data first, then the four values under the same keys. For example,
        /// FigureId 7 is written under key "FigureId", and Read later assigns 7 back to FigureId.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("FigureId", this.FigureId);
            stream.SerializeInt("ExploreId", this.ExploreId);
            stream.SerializeBool("IsGot", this.IsGot);
            stream.SerializeString("IconName", this.IconName);
        }
        
        /// <summary>
        /// No commands are added beyond those the base class lists.
        /// </summary>
        protected override void FillCommands(List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Registers the four wrappers straight from the fields, so Bind must already have created
        /// them. Every entry passes false for all four flags, unlike the collection entry in
        /// ExploreItemViewModelBase.
        /// </summary>
        protected override void FillProperties(List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_FigureIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ExploreIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsGotProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IconNameProperty, false, false, false, false));
        }
    }
}
