/*
 * Holds the data for one theme screen: five observable values (a like flag, play time text, route
 * id, introduction and name), a collection of PlaceThemeItemViewModel children and a Refresh
 * signal. As in PlaceThemeItemViewModelBase, every backing field stays null until Bind() creates
 * it, so the plain-value accessors and the collection may only be used after Bind(). Read and
 * Write carry the five values under fixed keys, and they carry the child collection as an object
 * array only when the stream's DeepSerialize is set. FillCommands and FillProperties expose
 * Refresh and all six members to the framework.
 */
using uFrame.Attributes;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.MVVM.Bindings;
using System.Collections.Generic;

namespace TaldeTec
{
    /// <summary>
    /// Base class for ThemeGuiViewModel
    /// [WARNING]
    /// Do not add any code here, this class will be recompiled. 
    /// Instead add code to derived classes.
    /// </summary>
    public class ThemeGuiViewModelBase : ViewModel
    {
        
        private P<bool> _IsLikeProperty;
        
        private P<string> _PlayTimeProperty;
        
        private P<int> _RouteIdProperty;
        
        private P<string> _IntroductionProperty;

        private P<string> _NameProperty;
        
        /// <summary>
        /// Ordered child view models, one per place entry; ThemeViewBase binds this collection so
        /// that one view is created for each element.
        /// </summary>
        private ModelCollection<PlaceThemeItemViewModel> _PlaceThemeItems;
        
        private Signal<RefreshCommand> _Refresh;

        public ThemeGuiViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual P<bool> IsLikeProperty
        {
            get
            {
                return _IsLikeProperty;
            }
            set
            {
                _IsLikeProperty = value;
            }
        }
        
        public virtual P<string> PlayTimeProperty
        {
            get
            {
                return _PlayTimeProperty;
            }
            set
            {
                _PlayTimeProperty = value;
            }
        }
        
        public virtual P<int> RouteIdProperty
        {
            get
            {
                return _RouteIdProperty;
            }
            set
            {
                _RouteIdProperty = value;
            }
        }
        
        public virtual P<string> IntroductionProperty
        {
            get
            {
                return _IntroductionProperty;
            }
            set
            {
                _IntroductionProperty = value;
            }
        }
        
        public virtual P<string> NameProperty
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
        
        /// <summary>
        /// Plain-value wrappers over .Value; e.g. RouteId = 12 sets RouteIdProperty.Value to 12 and
        /// reaches any binding on RouteIdProperty, such as ThemeViewBase.RouteIdChanged.
        /// </summary>
        public virtual bool IsLike
        {
            get
            {
                return IsLikeProperty.Value;
            }
            set
            {
                IsLikeProperty.Value = value;
            }
        }
        
        public virtual string PlayTime
        {
            get
            {
                return PlayTimeProperty.Value;
            }
            set
            {
                PlayTimeProperty.Value = value;
            }
        }
        
        public virtual int RouteId
        {
            get
            {
                return RouteIdProperty.Value;
            }
            set
            {
                RouteIdProperty.Value = value;
            }
        }
        
        public virtual string Introduction
        {
            get
            {
                return IntroductionProperty.Value;
            }
            set
            {
                IntroductionProperty.Value = value;
            }
        }
        
        public virtual string Name
        {
            get
            {
                return NameProperty.Value;
            }
            set
            {
                NameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Bind() assigns the backing field directly, so a collection set through this setter
        /// before Bind() is replaced.
        /// </summary>
        public virtual ModelCollection<PlaceThemeItemViewModel> PlaceThemeItems
        {
            get
            {
                return _PlaceThemeItems;
            }
            set
            {
                _PlaceThemeItems = value;
            }
        }
        
        public virtual Signal<RefreshCommand> Refresh
        {
            get
            {
                return _Refresh;
            }
            set
            {
                _Refresh = value;
            }
        }
        
        /// <summary>
        /// Binds all properties, collections and commands
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // Refresh is assigned through its virtual property setter, while the properties and
            // the collection are written straight to their fields, which bypasses any subclass
            // override of those setters.
            Refresh = new Signal<RefreshCommand>(this);
            _IsLikeProperty = new P<bool>(this, "IsLike");
            _PlayTimeProperty = new P<string>(this, "PlayTime");
            _RouteIdProperty = new P<int>(this, "RouteId");
            _IntroductionProperty = new P<string>(this, "Introduction");
            _NameProperty = new P<string>(this, "Name");
            // The collection is named PlaceThemeItems, the same key that Read and Write use for
            // the array.
            _PlaceThemeItems = new ModelCollection<PlaceThemeItemViewModel>(this, "PlaceThemeItems");
        }
        
        /// <summary>
        /// Sends a RefreshCommand with no Sender; ThemeViewBase.ExecuteRefresh sets Sender first.
        /// </summary>
        public virtual void ExecuteRefresh()
        {
            Refresh.OnNext(new RefreshCommand());
        }
        
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Reads the five values in the same key order that Write uses, after the base class's
            // data.
            this.IsLike = stream.DeserializeBool("IsLike");
            this.PlayTime = stream.DeserializeString("PlayTime");
            this.RouteId = stream.DeserializeInt("RouteId");
            this.Introduction = stream.DeserializeString("Introduction");
            this.Name = stream.DeserializeString("Name");
            // Children are read only from deep streams; a shallow Read leaves the current
            // collection untouched.
            if (stream.DeepSerialize)
            {
                // Clearing first makes the collection equal to the stored array; without it, each
                // deep Read would append the stored items again. E.g. with 3 items present and 2
                // stored, the result is 2 items, not 5.
                this.PlaceThemeItems.Clear();
                this.PlaceThemeItems.AddRange(stream.DeserializeObjectArray<PlaceThemeItemViewModel>("PlaceThemeItems"));
            }
        }
        
        /// <summary>
        /// Writes all data endpoints to the serializer stream.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("IsLike", this.IsLike);
            stream.SerializeString("PlayTime", this.PlayTime);
            stream.SerializeInt("RouteId", this.RouteId);
            stream.SerializeString("Introduction", this.Introduction);
            stream.SerializeString("Name", this.Name);
            if (stream.DeepSerialize)
            {
                // The array is written only when DeepSerialize is set, which matches the guard in
                // Read.
                stream.SerializeArray<PlaceThemeItemViewModel>("PlaceThemeItems", this.PlaceThemeItems);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("Refresh", Refresh) { ParameterType = typeof(void) });
        }
        
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_IsLikeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PlayTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_RouteIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IntroductionProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
            // The collection is the only entry registered with its first two flags set to true;
            // the five value properties all pass false.
            list.Add(new ViewModelPropertyInfo(_PlaceThemeItems, true, true, false, false));
        }
    }
}
