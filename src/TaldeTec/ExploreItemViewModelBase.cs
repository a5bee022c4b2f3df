/*
 * View model for one explore entry: an icon name, an integer id, an event type string, a name, a
 * completion flag, and a collection of ExploreFigureItemViewModel children. Bind must run first,
 * since every value property and both serialization methods read through the wrappers and the
 * collection it creates. Write stores the five scalar values under fixed keys and adds the child
 * collection only when the stream asks for deep serialization. Read mirrors this, replacing the
 * children rather than appending to them. FillProperties lists all six members and flags the
 * collection differently from the scalar values.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;
    using System.Collections.Generic;
    
    
    public class ExploreItemViewModelBase : ViewModel
    {
        
        private uFrame.MVVM.ViewModels.P<string> _IconNameProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _ExploreIdProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _EventTypeProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _NameProperty;
        
        private uFrame.MVVM.ViewModels.P<bool> _IsCompleteProperty;
        
        /// <summary>
        /// Children held as ExploreFigureItemViewModel objects. The collection is created in Bind
        /// and is null until then; on a deep read, Read replaces its contents.
        /// </summary>
        private uFrame.MVVM.ViewModels.ModelCollection<TaldeTec.ExploreFigureItemViewModel> _ExploreFigureItems;
        
        public ExploreItemViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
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
        
        public virtual uFrame.MVVM.ViewModels.P<string> EventTypeProperty
        {
            get
            {
                return _EventTypeProperty;
            }
            set
            {
                _EventTypeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> NameProperty
        {
            get
            {
                return _NameProperty;
            }
            set
            {
                _NameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> IsCompleteProperty
        {
            get
            {
                return _IsCompleteProperty;
            }
            set
            {
                _IsCompleteProperty = value;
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
        
        public virtual string EventType
        {
            get
            {
                return this.EventTypeProperty.Value;
            }
            set
            {
                this.EventTypeProperty.Value = value;
            }
        }
        
        public virtual string Name
        {
            get
            {
                return this.NameProperty.Value;
            }
            set
            {
                this.NameProperty.Value = value;
            }
        }
        
        public virtual bool IsComplete
        {
            get
            {
                return this.IsCompleteProperty.Value;
            }
            set
            {
                this.IsCompleteProperty.Value = value;
            }
        }
        
        /// <summary>
        /// The setter swaps in a different collection object, and FillProperties and Read then use
        /// whichever object is current.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.ModelCollection<TaldeTec.ExploreFigureItemViewModel> ExploreFigureItems
        {
            get
            {
                return _ExploreFigureItems;
            }
            set
            {
                _ExploreFigureItems = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            this._IconNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "IconName");
            this._ExploreIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "ExploreId");
            this._EventTypeProperty = new uFrame.MVVM.ViewModels.P<string>(this, "EventType");
            this._NameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Name");
            this._IsCompleteProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsComplete");
            // The collection is named "ExploreFigureItems", the same key used when it is
            // serialized.
            this._ExploreFigureItems = new uFrame.MVVM.ViewModels.ModelCollection<TaldeTec.ExploreFigureItemViewModel>(this, "ExploreFigureItems");
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            // Scalars are read before the collection, under the keys Write uses. For example,
            // IsComplete true written under "IsComplete" comes back as true.
            this.IconName = stream.DeserializeString("IconName");
            this.ExploreId = stream.DeserializeInt("ExploreId");
            this.EventType = stream.DeserializeString("EventType");
            this.Name = stream.DeserializeString("Name");
            this.IsComplete = stream.DeserializeBool("IsComplete");
            // Children are read only on a deep stream. On a shallow stream the existing collection
            // is left as it was.
            if (stream.DeepSerialize)
            {
                // Clearing first keeps a repeated read from duplicating entries. With two children
                // present and two read, the result is two entries, not four.
                this.ExploreFigureItems.Clear();
                this.ExploreFigureItems.AddRange(stream.DeserializeObjectArray<ExploreFigureItemViewModel>("ExploreFigureItems"));
            }
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("IconName", this.IconName);
            stream.SerializeInt("ExploreId", this.ExploreId);
            stream.SerializeString("EventType", this.EventType);
            stream.SerializeString("Name", this.Name);
            stream.SerializeBool("IsComplete", this.IsComplete);
            // Shallow writes leave out the children entirely, so a matching shallow Read keeps
            // whatever children the target already holds.
            if (stream.DeepSerialize)
            {
                stream.SerializeArray<ExploreFigureItemViewModel>("ExploreFigureItems", this.ExploreFigureItems);
            }
        }
        
        protected override void FillCommands(List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IconNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ExploreIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_EventTypeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_NameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsCompleteProperty, false, false, false, false));
            // The collection passes true for the first two flags, whereas every scalar entry
            // passes false for all four.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ExploreFigureItems, true, true, false, false));
        }
    }
}
