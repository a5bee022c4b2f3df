/*
 * Holds the state of one scenic spot place as seven named values, each kept in a P<T> field with a
 * plain typed property over its Value. Bind creates the seven fields. Read and Write copy the
 * values to and from an ISerializerStream under fixed string keys. FillProperties lists the fields
 * for the framework. Bind must run before the typed properties, Read, Write or FillProperties are
 * used, because until then every field is null unless a public setter has assigned it.
 */
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using Debug = UnityEngine.Debug;
using UnityEngine.EventSystems;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.IOC;
using uFrame.Json;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    public class ScenicSpotPlaceViewModelBase : ViewModel
    {
        /// <summary>
        /// Null until Bind assigns it. The public PlaceNameProperty setter can also replace it,
        /// which changes what PlaceName reads and writes.
        /// </summary>
        private P<string> _PlaceNameProperty;
        
        private P<int> _CommentCountProperty;
        
        private P<int> _PlaceIdProperty;
        
        private P<bool> _IsLoveProperty;
        
        private P<string> _IconNameProperty;
        
        private P<int> _LoveCountProperty;
        
        /// <summary>
        /// The spelling "Lables" is also the string that Bind, Read and Write use, so a rename must
        /// change all four places together.
        /// </summary>
        private P<string> _LablesProperty;
        
        public ScenicSpotPlaceViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual P<string> PlaceNameProperty
        {
            get
            {
                return _PlaceNameProperty;
            }
            set
            {
                _PlaceNameProperty = value;
            }
        }
        
        public virtual P<int> CommentCountProperty
        {
            get
            {
                return _CommentCountProperty;
            }
            set
            {
                _CommentCountProperty = value;
            }
        }
        
        public virtual P<int> PlaceIdProperty
        {
            get
            {
                return _PlaceIdProperty;
            }
            set
            {
                _PlaceIdProperty = value;
            }
        }
        
        public virtual P<bool> IsLoveProperty
        {
            get
            {
                return _IsLoveProperty;
            }
            set
            {
                _IsLoveProperty = value;
            }
        }
        
        public virtual P<string> IconNameProperty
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
        
        public virtual P<int> LoveCountProperty
        {
            get
            {
                return _LoveCountProperty;
            }
            set
            {
                _LoveCountProperty = value;
            }
        }
        
        public virtual P<string> LablesProperty
        {
            get
            {
                return _LablesProperty;
            }
            set
            {
                _LablesProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes through the virtual PlaceNameProperty rather than the field, so a
        /// subclass override of PlaceNameProperty also redirects this value.
        /// </summary>
        public virtual string PlaceName
        {
            get
            {
                return PlaceNameProperty.Value;
            }
            set
            {
                PlaceNameProperty.Value = value;
            }
        }
        
        public virtual int CommentCount
        {
            get
            {
                return CommentCountProperty.Value;
            }
            set
            {
                CommentCountProperty.Value = value;
            }
        }
        
        public virtual int PlaceId
        {
            get
            {
                return PlaceIdProperty.Value;
            }
            set
            {
                PlaceIdProperty.Value = value;
            }
        }
        
        public virtual bool IsLove
        {
            get
            {
                return IsLoveProperty.Value;
            }
            set
            {
                IsLoveProperty.Value = value;
            }
        }
        
        public virtual string IconName
        {
            get
            {
                return IconNameProperty.Value;
            }
            set
            {
                IconNameProperty.Value = value;
            }
        }
        
        public virtual int LoveCount
        {
            get
            {
                return LoveCountProperty.Value;
            }
            set
            {
                LoveCountProperty.Value = value;
            }
        }
        
        public virtual string Lables
        {
            get
            {
                return LablesProperty.Value;
            }
            set
            {
                LablesProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Creates a fresh P&lt;T&gt; for each value, passing this model and the same name string
        /// that Read and Write use as the key. Calling Bind again replaces all seven fields, so
        /// values held by the earlier instances are no longer reached through these properties.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            _PlaceNameProperty = new P<string>(this, "PlaceName");
            _CommentCountProperty = new P<int>(this, "CommentCount");
            _PlaceIdProperty = new P<int>(this, "PlaceId");
            _IsLoveProperty = new P<bool>(this, "IsLove");
            _IconNameProperty = new P<string>(this, "IconName");
            _LoveCountProperty = new P<int>(this, "LoveCount");
            _LablesProperty = new P<string>(this, "Lables");
        }
        
        /// <summary>
        /// Assigns through the typed setters, so each deserialized value lands in the current
        /// P&lt;T&gt; field. The keys must match those in Write exactly: a value written under
        /// "CommentCount" is only found by DeserializeInt("CommentCount").
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            PlaceName = stream.DeserializeString("PlaceName");
            CommentCount = stream.DeserializeInt("CommentCount");
            PlaceId = stream.DeserializeInt("PlaceId");
            IsLove = stream.DeserializeBool("IsLove");
            IconName = stream.DeserializeString("IconName");
            LoveCount = stream.DeserializeInt("LoveCount");
            Lables = stream.DeserializeString("Lables");
        }
        
        /// <summary>
        /// Writes all seven values after the base state. Renaming a key here without the matching
        /// change in Read stops that value from being restored.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("PlaceName", PlaceName);
            stream.SerializeInt("CommentCount", CommentCount);
            stream.SerializeInt("PlaceId", PlaceId);
            stream.SerializeBool("IsLove", IsLove);
            stream.SerializeString("IconName", IconName);
            stream.SerializeInt("LoveCount", LoveCount);
            stream.SerializeString("Lables", Lables);
        }
        
        /// <summary>
        /// Declares no commands beyond those of the base class.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Registers the seven P&lt;T&gt; fields in the order Bind creates them, with all four
        /// flags false. It passes the field objects themselves, so if called before Bind it would
        /// pass nulls.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_PlaceNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CommentCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PlaceIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsLoveProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IconNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_LoveCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_LablesProperty, false, false, false, false));
        }
    }
}
