/*
 * Holds the text shown for a travel note as five string values, each stored in a P<string> field
 * with a plain string property over its Value. Bind must create the fields first. Read and Write
 * then copy all five through an ISerializerStream under keys equal to the property names.
 * FillProperties lists the fields for the framework.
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
    public class TravelNoteGuiViewModelBase : ViewModel
    {
        /// <summary>
        /// Null until Bind or the public setter assigns it. NoteName dereferences it and throws
        /// NullReferenceException if used earlier.
        /// </summary>
        private P<string> _NoteNameProperty;
        
        /// <summary>
        /// Pay, play time and start time are all stored as strings, so any number or time format is
        /// left to whoever sets them.
        /// </summary>
        private P<string> _PersonalPayProperty;
        
        private P<string> _PlayTimeProperty;
        
        private P<string> _StartTimeProperty;
        
        private P<string> _PartnerProperty;
        
        public TravelNoteGuiViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// The public setter lets callers swap in another instance; NoteName then reads and writes
        /// that instance's Value.
        /// </summary>
        public virtual P<string> NoteNameProperty
        {
            get
            {
                return _NoteNameProperty;
            }
            set
            {
                _NoteNameProperty = value;
            }
        }
        
        public virtual P<string> PersonalPayProperty
        {
            get
            {
                return _PersonalPayProperty;
            }
            set
            {
                _PersonalPayProperty = value;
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
        
        public virtual P<string> StartTimeProperty
        {
            get
            {
                return _StartTimeProperty;
            }
            set
            {
                _StartTimeProperty = value;
            }
        }
        
        public virtual P<string> PartnerProperty
        {
            get
            {
                return _PartnerProperty;
            }
            set
            {
                _PartnerProperty = value;
            }
        }
        
        /// <summary>
        /// Goes through the virtual NoteNameProperty, so a subclass that overrides that property
        /// changes where this value is kept.
        /// </summary>
        public virtual string NoteName
        {
            get
            {
                return NoteNameProperty.Value;
            }
            set
            {
                NoteNameProperty.Value = value;
            }
        }
        
        public virtual string PersonalPay
        {
            get
            {
                return PersonalPayProperty.Value;
            }
            set
            {
                PersonalPayProperty.Value = value;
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
        
        public virtual string StartTime
        {
            get
            {
                return StartTimeProperty.Value;
            }
            set
            {
                StartTimeProperty.Value = value;
            }
        }
        
        public virtual string Partner
        {
            get
            {
                return PartnerProperty.Value;
            }
            set
            {
                PartnerProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Replaces all five fields with new instances named after their properties. These names
        /// double as the serialization keys in Read and Write.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            _NoteNameProperty = new P<string>(this, "NoteName");
            _PersonalPayProperty = new P<string>(this, "PersonalPay");
            _PlayTimeProperty = new P<string>(this, "PlayTime");
            _StartTimeProperty = new P<string>(this, "StartTime");
            _PartnerProperty = new P<string>(this, "Partner");
        }
        
        /// <summary>
        /// Sets each value through its typed property after the base state is read. Every key must
        /// match the one Write uses, e.g. "PlayTime" on both sides.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            NoteName = stream.DeserializeString("NoteName");
            PersonalPay = stream.DeserializeString("PersonalPay");
            PlayTime = stream.DeserializeString("PlayTime");
            StartTime = stream.DeserializeString("StartTime");
            Partner = stream.DeserializeString("Partner");
        }
        
        /// <summary>
        /// Writes the values in the same key order that Read reads them, after the base class
        /// state.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("NoteName", NoteName);
            stream.SerializeString("PersonalPay", PersonalPay);
            stream.SerializeString("PlayTime", PlayTime);
            stream.SerializeString("StartTime", StartTime);
            stream.SerializeString("Partner", Partner);
        }
        
        /// <summary>
        /// Adds no commands of its own.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Passes the field objects in Bind's order with all four flags false. If called before
        /// Bind, it would pass nulls.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_NoteNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PersonalPayProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PlayTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_StartTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PartnerProperty, false, false, false, false));
        }
    }
}
