/*
 * Holds the state of one figure item in the set-meal show: whether it is obtained, an icon name, a
 * 2D position, an explore id and a figure id. Each value lives in a P<T> field that only Bind
 * assigns. The plain properties read and write the Value of those holders, so they depend on Bind
 * having run. Read and Write move the same five values through a serializer stream, under keys
 * equal to the names given in Bind. FillProperties hands the five holders to the framework.
 */
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
namespace TaldeTec
{
    public class SetMealShowFigureItemViewModelBase : ViewModel
    {
        private P<bool> _IsObtainProperty;
        private P<string> _IconNameProperty;
        private P<Vector2> _PosProperty;
        private P<int> _ExploreIdProperty;
        private P<int> _FigureIdProperty;
        public SetMealShowFigureItemViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        /// <summary>
        /// Replacing the holder through this setter changes the object that the plain IsObtain
        /// property reads and writes. FillProperties reports whatever holder the field contains
        /// when it runs.
        /// </summary>
        public virtual P<bool> IsObtainProperty
        {
            get
            {
                return _IsObtainProperty;
            }
            set
            {
                _IsObtainProperty = value;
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
        public virtual P<Vector2> PosProperty
        {
            get
            {
                return _PosProperty;
            }
            set
            {
                _PosProperty = value;
            }
        }
        public virtual P<int> ExploreIdProperty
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
        public virtual P<int> FigureIdProperty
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
        /// <summary>
        /// Plain-value view of IsObtainProperty; both get and set go through the holder's Value,
        /// with no storage of their own.
        /// </summary>
        public virtual bool IsObtain
        {
            get
            {
                return this.IsObtainProperty.Value;
            }
            set
            {
                this.IsObtainProperty.Value = value;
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
        public virtual Vector2 Pos
        {
            get
            {
                return this.PosProperty.Value;
            }
            set
            {
                this.PosProperty.Value = value;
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
        public override void Bind()
        {
            base.Bind();
            // The string passed here is the property name, and it matches the key that Read and
            // Write use for the same value, e.g. "IsObtain".
            this._IsObtainProperty = new P<bool>(this, "IsObtain");
            this._IconNameProperty = new P<string>(this, "IconName");
            this._PosProperty = new P<Vector2>(this, "Pos");
            this._ExploreIdProperty = new P<int>(this, "ExploreId");
            this._FigureIdProperty = new P<int>(this, "FigureId");
        }
        /// <summary>
        /// Base state is read first. Each value is then set through its plain property, so Bind
        /// must already have assigned the holders.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            this.IsObtain = stream.DeserializeBool("IsObtain");
            this.IconName = stream.DeserializeString("IconName");
            this.Pos = stream.DeserializeVector2("Pos");
            this.ExploreId = stream.DeserializeInt("ExploreId");
            this.FigureId = stream.DeserializeInt("FigureId");
        }
        /// <summary>
        /// Writes under the same five keys that Read asks for. Renaming a key on one side only
        /// would leave it no longer matching the other.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("IsObtain", this.IsObtain);
            stream.SerializeString("IconName", this.IconName);
            stream.SerializeVector2("Pos", this.Pos);
            stream.SerializeInt("ExploreId", this.ExploreId);
            stream.SerializeInt("FigureId", this.FigureId);
        }
        /// <summary>
        /// No commands of its own; only the base entries are added to the list.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        /// <summary>
        /// Adds the five holders after the base entries, in the same order Bind creates them, each
        /// with the same four false flags.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._IsObtainProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IconNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PosProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ExploreIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._FigureIdProperty, false, false, false, false));
        }
    }
}
