/*
 * Holds the state of a public-place detail screen as seven observable properties plus two
 * parameterless command signals. Every backing property and signal is null until Bind creates it,
 * so the plain value accessors, the Execute methods, Read and Write all need Bind to have run
 * first. Read and Write persist six of the seven properties by name; the Texture2D Image is left
 * out. FillCommands and FillProperties report the signals and properties to the framework.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using UniRx;
namespace TaldeTec
{
    /// <summary>
    /// Base class that subclasses extend by overriding its virtual members.
    /// PublicPlaceDetailInfoViewModel is one such subclass.
    /// </summary>
    public class PublicPlaceDetailInfoViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        /// <summary>
        /// These backing fields stay null until Bind assigns them. They can also be replaced
        /// through the public ...Property setters.
        /// </summary>
        private P<string> _TipStrProperty;
        
        private P<UnityEngine.Texture2D> _ImageProperty;
        
        private P<System.Single> _IntroDeltaHeightProperty;
        
        private P<System.Int32> _PublicPlaceIdProperty;
        
        private P<string> _IntroProperty;
        
        private P<string> _TitleProperty;
        
        private P<string> _TimeStrProperty;
        
        /// <summary>
        /// The two signals are created in Bind. Until then, ExecuteIdChange and ExecuteBackBtn
        /// would throw.
        /// </summary>
        private Signal<IdChangeCommand> _IdChange;
        
        private Signal<BackBtnCommand> _BackBtn;
        
        public PublicPlaceDetailInfoViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// The ...Property accessors expose the observable wrapper itself. Setting one replaces the
        /// wrapper object, rather than changing its value. Anything already bound to the old
        /// wrapper keeps observing the old one.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<string> TipStrProperty
        {
            get
            {
                return this._TipStrProperty;
            }
            set
            {
                this._TipStrProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> ImageProperty
        {
            get
            {
                return this._ImageProperty;
            }
            set
            {
                this._ImageProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<System.Single> IntroDeltaHeightProperty
        {
            get
            {
                return this._IntroDeltaHeightProperty;
            }
            set
            {
                this._IntroDeltaHeightProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<System.Int32> PublicPlaceIdProperty
        {
            get
            {
                return this._PublicPlaceIdProperty;
            }
            set
            {
                this._PublicPlaceIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> IntroProperty
        {
            get
            {
                return this._IntroProperty;
            }
            set
            {
                this._IntroProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> TitleProperty
        {
            get
            {
                return this._TitleProperty;
            }
            set
            {
                this._TitleProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> TimeStrProperty
        {
            get
            {
                return this._TimeStrProperty;
            }
            set
            {
                this._TimeStrProperty = value;
            }
        }
        
        /// <summary>
        /// The plain-value accessors read and write the Value of the current wrapper. Before Bind
        /// runs, each wrapper is null, so both get and set throw a NullReferenceException.
        /// </summary>
        public virtual string TipStr
        {
            get
            {
                return TipStrProperty.Value;
            }
            set
            {
                TipStrProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Image holds a Texture2D. It is observable like the others but is not included in Read or
        /// Write.
        /// </summary>
        public virtual UnityEngine.Texture2D Image
        {
            get
            {
                return ImageProperty.Value;
            }
            set
            {
                ImageProperty.Value = value;
            }
        }
        
        public virtual System.Single IntroDeltaHeight
        {
            get
            {
                return IntroDeltaHeightProperty.Value;
            }
            set
            {
                IntroDeltaHeightProperty.Value = value;
            }
        }
        
        public virtual System.Int32 PublicPlaceId
        {
            get
            {
                return PublicPlaceIdProperty.Value;
            }
            set
            {
                PublicPlaceIdProperty.Value = value;
            }
        }
        
        public virtual string Intro
        {
            get
            {
                return IntroProperty.Value;
            }
            set
            {
                IntroProperty.Value = value;
            }
        }
        
        public virtual string Title
        {
            get
            {
                return TitleProperty.Value;
            }
            set
            {
                TitleProperty.Value = value;
            }
        }
        
        public virtual string TimeStr
        {
            get
            {
                return TimeStrProperty.Value;
            }
            set
            {
                TimeStrProperty.Value = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<IdChangeCommand> IdChange
        {
            get
            {
                return this._IdChange;
            }
            set
            {
                this._IdChange = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<BackBtnCommand> BackBtn
        {
            get
            {
                return this._BackBtn;
            }
            set
            {
                this._BackBtn = value;
            }
        }
        
        /// <summary>
        /// Creates both signals and all seven property wrappers after base.Bind. Each wrapper is
        /// built with this model as owner and a name that matches its serialization key in Read and
        /// Write. Calling Bind again creates new wrappers and signals, which drops the links to the
        /// previous ones.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this.IdChange = new uFrame.MVVM.ViewModels.Signal<IdChangeCommand>(this);
            this.BackBtn = new uFrame.MVVM.ViewModels.Signal<BackBtnCommand>(this);
            this._TipStrProperty = new P<string>(this, "TipStr");
            this._ImageProperty = new P<UnityEngine.Texture2D>(this, "Image");
            // P<float> is the same type as the P<System.Single> field it is assigned to.
            this._IntroDeltaHeightProperty = new P<float>(this, "IntroDeltaHeight");
            this._PublicPlaceIdProperty = new P<int>(this, "PublicPlaceId");
            this._IntroProperty = new P<string>(this, "Intro");
            this._TitleProperty = new P<string>(this, "Title");
            this._TimeStrProperty = new P<string>(this, "TimeStr");
        }
        
        /// <summary>
        /// The published command is created empty; no Sender or other field is set before OnNext.
        /// </summary>
        public virtual void ExecuteIdChange()
        {
            this.IdChange.OnNext(new IdChangeCommand());
        }
        
        public virtual void ExecuteBackBtn()
        {
            this.BackBtn.OnNext(new BackBtnCommand());
        }
        
        /// <summary>
        /// Restores values by key, in the same order Write saves them. Image is not read, so it
        /// keeps whatever value the current wrapper holds. Each setter goes through the wrapper's
        /// Value, so Bind must have run first.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            this.TipStr = stream.DeserializeString("TipStr");
            this.IntroDeltaHeight = stream.DeserializeFloat("IntroDeltaHeight");
            this.PublicPlaceId = stream.DeserializeInt("PublicPlaceId");
            this.Intro = stream.DeserializeString("Intro");
            this.Title = stream.DeserializeString("Title");
            this.TimeStr = stream.DeserializeString("TimeStr");
        }
        
        /// <summary>
        /// Saves the same six keys that Read loads. Image is skipped, so a model that is written
        /// and then read back loses no other value but does not restore its texture.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("TipStr", this.TipStr);
            stream.SerializeFloat("IntroDeltaHeight", this.IntroDeltaHeight);
            stream.SerializeInt("PublicPlaceId", this.PublicPlaceId);
            stream.SerializeString("Intro", this.Intro);
            stream.SerializeString("Title", this.Title);
            stream.SerializeString("TimeStr", this.TimeStr);
        }
        
        /// <summary>
        /// Registers both signals under their names with ParameterType void, matching the
        /// parameterless Execute methods.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("IdChange", this.IdChange){ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("BackBtn", this.BackBtn){ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Lists all seven property wrappers, Image included, each with the same four false
        /// options. It reads the backing fields directly, so wrappers replaced through the setters
        /// are reported as they are now.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._TipStrProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ImageProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IntroDeltaHeightProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._PublicPlaceIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IntroProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._TitleProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._TimeStrProperty, false, false, false, false));
        }
    }
}
