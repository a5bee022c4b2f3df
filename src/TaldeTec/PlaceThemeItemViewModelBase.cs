/*
 * Defines the data for one place entry in a theme list: five observable values (two textures, a
 * flag, an id and a name) plus a click signal, all reachable through typed wrapper properties. The
 * backing P<T> fields and the signal stay null until Bind() creates them, so every plain-value
 * accessor such as PlaceId or PlaceName may only be used after Bind(), or it throws a
 * NullReferenceException. Read and Write move only the flag, id and name through a serializer
 * stream under fixed keys. FillCommands and FillProperties report the signal and all five
 * properties to the framework's lists.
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
    /// Command payload for ClickPlace; it adds no members, so it carries only what ViewModelCommand
    /// provides, such as the Sender that the view fills in before sending.
    /// </summary>
    public class ClickPlaceCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// Base class for PlaceThemeItemViewModel
    /// [WARNING]
    /// Do not add any code here, this class will be recompiled. 
    /// Instead add code to derived classes.
    /// </summary>
    public class PlaceThemeItemViewModelBase : ViewModel
    {
        
        /// <summary>
        /// The five property fields are assigned directly by Bind(), so a value given through a
        /// virtual setter before Bind() is overwritten when Bind() runs.
        /// </summary>
        private P<Texture2D> _PlaceIconProperty;
        
        private P<Texture2D> _PlaceThemeIconProperty;
        
        private P<bool> _IsGetProperty;
        
        private P<int> _PlaceIdProperty;
        
        private P<string> _PlaceNameProperty;
        
        private Signal<ClickPlaceCommand> _ClickPlace;
        
        public PlaceThemeItemViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual P<Texture2D> PlaceIconProperty
        {
            get
            {
                return _PlaceIconProperty;
            }
            set
            {
                _PlaceIconProperty = value;
            }
        }
        
        public virtual P<Texture2D> PlaceThemeIconProperty
        {
            get
            {
                return _PlaceThemeIconProperty;
            }
            set
            {
                _PlaceThemeIconProperty = value;
            }
        }
        
        public virtual P<bool> IsGetProperty
        {
            get
            {
                return _IsGetProperty;
            }
            set
            {
                _IsGetProperty = value;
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
        
        /// <summary>
        /// Each plain-value property reads or writes .Value on its P&lt;T&gt; wrapper, so an
        /// assignment goes through the observable and reaches any binding; e.g. setting PlaceId = 7
        /// sets PlaceIdProperty.Value to 7.
        /// </summary>
        public virtual Texture2D PlaceIcon
        {
            get
            {
                return PlaceIconProperty.Value;
            }
            set
            {
                PlaceIconProperty.Value = value;
            }
        }
        
        public virtual Texture2D PlaceThemeIcon
        {
            get
            {
                return PlaceThemeIconProperty.Value;
            }
            set
            {
                PlaceThemeIconProperty.Value = value;
            }
        }
        
        public virtual bool IsGet
        {
            get
            {
                return IsGetProperty.Value;
            }
            set
            {
                IsGetProperty.Value = value;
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
        
        public virtual Signal<ClickPlaceCommand> ClickPlace
        {
            get
            {
                return _ClickPlace;
            }
            set
            {
                _ClickPlace = value;
            }
        }
        
        /// <summary>
        /// Binds all properties, collections and commands
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // The names given to each P<T> match the plain property names, and for IsGet, PlaceId
            // and PlaceName they also match the keys used by Read and Write.
            ClickPlace = new Signal<ClickPlaceCommand>(this);
            _PlaceIconProperty = new P<Texture2D>(this, "PlaceIcon");
            _PlaceThemeIconProperty = new P<Texture2D>(this, "PlaceThemeIcon");
            _IsGetProperty = new P<bool>(this, "IsGet");
            _PlaceIdProperty = new P<int>(this, "PlaceId");
            _PlaceNameProperty = new P<string>(this, "PlaceName");
        }
        
        public virtual void ExecuteClickPlace()
        {
            // Sends a new ClickPlaceCommand with no Sender set; the view's ExecuteClickPlace
            // overloads set Sender to this view model before sending.
            ClickPlace.OnNext(new ClickPlaceCommand());
        }
        
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Keys and order mirror Write. The two texture properties are neither read nor
            // written, so after a Read they keep their current values.
            this.IsGet = stream.DeserializeBool("IsGet");
            this.PlaceId = stream.DeserializeInt("PlaceId");
            this.PlaceName = stream.DeserializeString("PlaceName");
        }
        
        /// <summary>
        /// Writes all data endpoints to the serializer stream.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // Writes after base.Write so the base class's data comes first, the same order Read
            // follows.
            stream.SerializeBool("IsGet", this.IsGet);
            stream.SerializeInt("PlaceId", this.PlaceId);
            stream.SerializeString("PlaceName", this.PlaceName);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Registers the signal under the name ClickPlace; call this only after Bind(), since
            // ClickPlace is null before it.
            list.Add(new ViewModelCommandInfo("ClickPlace", ClickPlace) { ParameterType = typeof(void) });
        }
        
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // All five properties pass the same four false flags, unlike the collection entry in
            // ThemeGuiViewModelBase, which passes true for the first two.
            list.Add(new ViewModelPropertyInfo(_PlaceIconProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PlaceThemeIconProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsGetProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PlaceIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PlaceNameProperty, false, false, false, false));
        }
    }
}
