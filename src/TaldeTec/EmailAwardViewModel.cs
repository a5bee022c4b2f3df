/*
 * Defines the bindable state of one email award: a count, an icon name, a type and an item id, all
 * integers except the icon name. Bind creates one P field per value, and the plain properties read
 * and write through those fields. FillProperties lists the same four fields for reflection. Read
 * and Write move all four values to and from a serializer stream under keys equal to the property
 * names. EmailAwardViewModel adds nothing beyond a constructor.
 */
namespace TaldeTec
{
    using System;
    using System.Collections.Generic;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    
    public class  EmailAwardViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        /// <summary>
        /// These backing fields stay null until Bind runs. The plain properties below read .Value
        /// from them, so those accessors depend on Bind having been called first.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<int> _NumProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _IconNameProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _TypeProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _ItemIdProperty;
        
        public EmailAwardViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// The setter replaces the whole field object, while setting Num only changes the Value
        /// inside the current one.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<int> NumProperty
        {
            get
            {
                return _NumProperty;
            }
            set
            {
                _NumProperty = value;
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
        
        public virtual uFrame.MVVM.ViewModels.P<int> TypeProperty
        {
            get
            {
                return _TypeProperty;
            }
            set
            {
                _TypeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> ItemIdProperty
        {
            get
            {
                return _ItemIdProperty;
            }
            set
            {
                _ItemIdProperty = value;
            }
        }
        
        public virtual int Num
        {
            get
            {
                return this.NumProperty.Value;
            }
            set
            {
                this.NumProperty.Value = value;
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
        
        public virtual int Type
        {
            get
            {
                return this.TypeProperty.Value;
            }
            set
            {
                this.TypeProperty.Value = value;
            }
        }
        
        public virtual int ItemId
        {
            get
            {
                return this.ItemIdProperty.Value;
            }
            set
            {
                this.ItemIdProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Each field gets the name of its plain property. Those names are also the keys in Read
        /// and Write, so renaming one means renaming it in all three places.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this._NumProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Num");
            this._IconNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "IconName");
            this._TypeProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Type");
            this._ItemIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "ItemId");
        }
        
        /// <summary>
        /// base.Read runs first, so inherited state is restored before these four values. Keys are
        /// read in the same order Write writes them.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            this.Num = stream.DeserializeInt("Num");
            this.IconName = stream.DeserializeString("IconName");
            this.Type = stream.DeserializeInt("Type");
            this.ItemId = stream.DeserializeInt("ItemId");
        }
        
        /// <summary>
        /// Writes two ints, a string and an int under the keys Read expects. For example, an award
        /// with Num 3 and ItemId 7 is stored as "Num" 3 and "ItemId" 7, alongside its IconName and
        /// Type.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("Num", this.Num);
            stream.SerializeString("IconName", this.IconName);
            stream.SerializeInt("Type", this.Type);
            stream.SerializeInt("ItemId", this.ItemId);
        }
        
        /// <summary>
        /// 
        ///             This method is called in the constructor to create a list of Commands 
        ///             so that they can be used and exposed through reflection
        ///             
        /// </summary>
        /// <param name="list"></param>
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            // The award declares no commands, so only the base entries remain.
            base.FillCommands(list);
        }
        
        /// <summary>
        /// 
        ///             This method is called in the constructor to create a list of ViewModelProperties 
        ///             so that they can be used and exposed through reflection
        ///             
        /// </summary>
        /// <param name="list"></param>
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            // The four fields are appended after the base entries, in the order Bind creates them,
            // each with all four flags false.
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._NumProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IconNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._TypeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ItemIdProperty, false, false, false, false));
        }


    }
    
    /// <summary>
    /// 
    ///         ViewModel Class represents the ui state which can be bound against
    ///         
    /// </summary>
    public class  EmailAwardViewModel : EmailAwardViewModelBase
    {
        
        /// <summary>
        /// Only forwards the aggregator to the generated base.
        /// </summary>
        public EmailAwardViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
