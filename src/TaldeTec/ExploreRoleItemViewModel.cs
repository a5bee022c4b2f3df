/*
 * Holds the data for one explore role: explore id, name, id, tag name, model name, event
 * introduction, introduction and image name. Each value lives in a P created in Bind. The typed
 * accessors unwrap those P objects, so Bind has to run before any accessor is used. Read and Write
 * move all eight values, in the same order and with keys equal to the P names, which keeps a
 * written stream readable. ExploreARViewModel holds instances in its ExploreRoleItem collection,
 * and this type adds no commands of its own.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using System.Collections.Generic;
using TaldeTec;

namespace TaldeTec
{
    /// <summary>
    /// Concrete type with no extra members; the constructor forwards the aggregator to the base.
    /// </summary>
    public class ExploreRoleItemViewModel : ExploreRoleItemViewModelBase
    {
        public ExploreRoleItemViewModel(IEventAggregator aggregator) : base(aggregator) {
        }
    }

    public class ExploreRoleItemViewModelBase : ViewModel
    { 
        
        
        /// <summary>
        /// The eight backing fields stay null until Bind assigns them; the P properties below
        /// expose them and allow them to be replaced.
        /// </summary>
        P<int> _ExploreIdProperty;
        
        P<string> _NameProperty;
        
        P<int> _IdProperty;
        
        P<string> _TagNameProperty;
        
        P<string> _ModelNameProperty;
        
        P<string> _EventIntroductionProperty;
        
        P<string> _IntroductionProperty;
        
        P<string> _ImageNameProperty;
        
        
        public ExploreRoleItemViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// Settable, so a different P can be swapped in; the value accessor further down then reads
        /// from the new P.
        /// </summary>
        public virtual P<int> ExploreIdProperty {
            get {
                return _ExploreIdProperty;
            }
            set {
                _ExploreIdProperty = value;
            }
        }
        
        public virtual P<string> NameProperty {
            get {
                return _NameProperty;
            }
            set {
                _NameProperty = value;
            }
        }
        
        public virtual P<int> IdProperty {
            get {
                return _IdProperty;
            }
            set {
                _IdProperty = value;
            }
        }
        
        public virtual P<string> TagNameProperty {
            get {
                return _TagNameProperty;
            }
            set {
                _TagNameProperty = value;
            }
        }
        
        public virtual P<string> ModelNameProperty {
            get {
                return _ModelNameProperty;
            }
            set {
                _ModelNameProperty = value;
            }
        }
        
        public virtual P<string> EventIntroductionProperty {
            get {
                return _EventIntroductionProperty;
            }
            set {
                _EventIntroductionProperty = value;
            }
        }
        
        public virtual P<string> IntroductionProperty {
            get {
                return _IntroductionProperty;
            }
            set {
                _IntroductionProperty = value;
            }
        }
        
        public virtual P<string> ImageNameProperty {
            get {
                return _ImageNameProperty;
            }
            set {
                _ImageNameProperty = value;
            }
        }
        
        /// <summary>
        /// Returns ExploreIdProperty.Value, so it throws a null reference error when Bind has not
        /// run yet.
        /// </summary>
        public virtual int ExploreId {
            get {
                return ExploreIdProperty.Value;
            }
            set {
                ExploreIdProperty.Value = value;
            }
        }
        
        public virtual string Name {
            get {
                return NameProperty.Value;
            }
            set {
                NameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Id is separate from ExploreId; each has its own P and its own serializer key.
        /// </summary>
        public virtual int Id {
            get {
                return IdProperty.Value;
            }
            set {
                IdProperty.Value = value;
            }
        }
        
        public virtual string TagName {
            get {
                return TagNameProperty.Value;
            }
            set {
                TagNameProperty.Value = value;
            }
        }
        
        public virtual string ModelName {
            get {
                return ModelNameProperty.Value;
            }
            set {
                ModelNameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// EventIntroduction and Introduction are distinct strings with distinct keys, and Read and
        /// Write keep them apart.
        /// </summary>
        public virtual string EventIntroduction {
            get {
                return EventIntroductionProperty.Value;
            }
            set {
                EventIntroductionProperty.Value = value;
            }
        }
        
        public virtual string Introduction {
            get {
                return IntroductionProperty.Value;
            }
            set {
                IntroductionProperty.Value = value;
            }
        }
        
        public virtual string ImageName {
            get {
                return ImageNameProperty.Value;
            }
            set {
                ImageNameProperty.Value = value;
            }
        }
        /// <summary>
        /// Performs the view model bindings.
        /// </summary>
        public override void Bind()
        {
                
            // The base Bind runs first, then each P is created with a name equal to its serializer
            // key.
            base.Bind();
            this._ExploreIdProperty = new P<int>(this, "ExploreId");
            this._NameProperty = new P<string>(this, "Name");
            this._IdProperty = new P<int>(this, "Id");
            this._TagNameProperty = new P<string>(this, "TagName");
            this._ModelNameProperty = new P<string>(this, "ModelName");
            this._EventIntroductionProperty = new P<string>(this, "EventIntroduction");
            this._IntroductionProperty = new P<string>(this, "Introduction");
            this._ImageNameProperty = new P<string>(this, "ImageName");
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            // Base data is read before this type's fields, mirroring Write, which writes base data
            // first.
            base.Read(stream);
            // The two ints use DeserializeInt; the six strings use DeserializeString.
            this.ExploreId = stream.DeserializeInt("ExploreId");
            this.Name = stream.DeserializeString("Name");
            this.Id = stream.DeserializeInt("Id");
            this.TagName = stream.DeserializeString("TagName");
            this.ModelName = stream.DeserializeString("ModelName");
            this.EventIntroduction = stream.DeserializeString("EventIntroduction");
            this.Introduction = stream.DeserializeString("Introduction");
            this.ImageName = stream.DeserializeString("ImageName");
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            // Same order as Read: the base first, then the eight members.
            base.Write(stream);
            stream.SerializeInt("ExploreId", this.ExploreId);
            stream.SerializeString("Name", this.Name);
            stream.SerializeInt("Id", this.Id);
            stream.SerializeString("TagName", this.TagName);
            stream.SerializeString("ModelName", this.ModelName);
            stream.SerializeString("EventIntroduction", this.EventIntroduction);
            stream.SerializeString("Introduction", this.Introduction);
            stream.SerializeString("ImageName", this.ImageName);
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            // No commands of its own; only the base list is filled.
            base.FillCommands(list);
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Each of the eight members registers with all four flags false.
            list.Add(new ViewModelPropertyInfo(_ExploreIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_TagNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ModelNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_EventIntroductionProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IntroductionProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ImageNameProperty, false, false, false, false));
        }
    }
}
