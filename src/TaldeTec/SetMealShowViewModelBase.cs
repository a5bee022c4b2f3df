/*
 * Holds the state of a set-meal show screen: a set-meal id, a refresh flag, a collection of figure
 * item view models and a refresh signal that carries an int. Bind creates the signal, both value
 * holders and the collection, and the plain properties and ExecuteRefreshSetMealShow use them
 * afterwards. Read and Write always handle the id and the flag. They move the figure items only
 * when the stream asks for deep serialization. FillCommands and FillProperties describe the signal
 * and the holders to the framework.
 */
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
namespace TaldeTec
{
    public class SetMealShowViewModelBase : ViewModel
    {
        private P<int> _SetMealIdProperty;
        private P<bool> _IsRefreshViewProperty;
        private ModelCollection<SetMealShowFigureItemViewModel> _SetMealShowFigureItems;
        private Signal<RefreshSetMealShowCommand> _RefreshSetMealShow;
        public SetMealShowViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        public virtual P<int> SetMealIdProperty
        {
            get
            {
                return _SetMealIdProperty;
            }
            set
            {
                _SetMealIdProperty = value;
            }
        }
        public virtual P<bool> IsRefreshViewProperty
        {
            get
            {
                return _IsRefreshViewProperty;
            }
            set
            {
                _IsRefreshViewProperty = value;
            }
        }
        /// <summary>
        /// Plain-value view over the Value of SetMealIdProperty; it has no storage of its own.
        /// </summary>
        public virtual int SetMealId
        {
            get
            {
                return this.SetMealIdProperty.Value;
            }
            set
            {
                this.SetMealIdProperty.Value = value;
            }
        }
        public virtual bool IsRefreshView
        {
            get
            {
                return this.IsRefreshViewProperty.Value;
            }
            set
            {
                this.IsRefreshViewProperty.Value = value;
            }
        }
        public virtual ModelCollection<SetMealShowFigureItemViewModel> SetMealShowFigureItems
        {
            get
            {
                return _SetMealShowFigureItems;
            }
            set
            {
                _SetMealShowFigureItems = value;
            }
        }
        public virtual Signal<RefreshSetMealShowCommand> RefreshSetMealShow
        {
            get
            {
                return _RefreshSetMealShow;
            }
            set
            {
                _RefreshSetMealShow = value;
            }
        }
        public override void Bind()
        {
            base.Bind();
            // The signal is assigned through the public virtual setter, while the others go
            // straight to their fields, so any override of the RefreshSetMealShow setter runs
            // here.
            this.RefreshSetMealShow = new Signal<RefreshSetMealShowCommand>(this);
            this._SetMealIdProperty = new P<int>(this, "SetMealId");
            this._IsRefreshViewProperty = new P<bool>(this, "IsRefreshView");
            // The name given to the collection is the same key that Read and Write use for the
            // item array.
            this._SetMealShowFigureItems = new ModelCollection<SetMealShowFigureItemViewModel>(this, "SetMealShowFigureItems");
        }
        /// <summary>
        /// Wraps the int in a new RefreshSetMealShowCommand and hands it to the signal's OnNext;
        /// e.g. an argument of 3 yields a command whose Argument is 3.
        /// </summary>
        public virtual void ExecuteRefreshSetMealShow(int argument)
        {
            this.RefreshSetMealShow.OnNext(new RefreshSetMealShowCommand() {
                        Argument = argument});
        }
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            this.SetMealId = stream.DeserializeInt("SetMealId");
            this.IsRefreshView = stream.DeserializeBool("IsRefreshView");
            if ((stream.DeepSerialize == true))
            {
                // Clearing first makes the loaded array replace the current items instead of being
                // appended to them. When DeepSerialize is false, the existing items stay as they
                // are.
                this.SetMealShowFigureItems.Clear();
                this.SetMealShowFigureItems.AddRange(stream.DeserializeObjectArray<SetMealShowFigureItemViewModel>("SetMealShowFigureItems"));
            }
        }
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("SetMealId", this.SetMealId);
            stream.SerializeBool("IsRefreshView", this.IsRefreshView);
            if ((stream.DeepSerialize == true))
            {
                // Items are written only for deep serialization, the same condition that Read
                // checks before it touches the collection.
                stream.SerializeArray("SetMealShowFigureItems", this.SetMealShowFigureItems);
            }
        }
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType is int to match the argument that ExecuteRefreshSetMealShow takes.
            list.Add(new ViewModelCommandInfo("RefreshSetMealShow", this.RefreshSetMealShow) {
                        ParameterType = typeof(int)});
        }
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._SetMealIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsRefreshViewProperty, false, false, false, false));
            // Unlike the two scalar holders, the collection is registered with its first two flags
            // set to true.
            list.Add(new ViewModelPropertyInfo(this._SetMealShowFigureItems, true, true, false, false));
        }
    }
}
