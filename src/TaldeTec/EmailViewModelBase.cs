/*
 * Holds the bindable state of an email screen: two bool and four string observable properties,
 * plus a collection of strings and a collection of EmailItemViewModel entries. Bind creates every
 * property object, and the plain accessors read and write through those objects, so Bind has to
 * run before any accessor, Read or Write is used. Write and Read move the scalar values under the
 * same names passed in Bind, and FillProperties reports all eight members to the framework.
 */
using System;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel.Serialization;
using UnityEngine;


namespace TaldeTec
{
    public class EmailViewModelBase : ViewModel
    {
        /// <summary>
        /// Each backing field stays null until Bind assigns it; the public ...Property setters swap
        /// in a whole new object, and the plain accessors then work on that one.
        /// </summary>
        private P<bool> _IsRefreshViewProperty;
        
        private P<bool> _HasNoReadEmailProperty;
        
        private P<string> _LeftTimeProperty;
        
        private P<string> _TypeProperty;
        
        private P<string> _TitleProperty;
        
        private P<string> _ContentProperty;
        
        private ModelCollection<string> _EmailAwards;
        
        private ModelCollection<EmailItemViewModel> _EmailItems;

        /// <summary>
        /// Does no work of its own beyond passing the event aggregator on to ViewModel.
        /// </summary>
        public EmailViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual P<bool> IsRefreshViewProperty
        {
            get
            {
                return this._IsRefreshViewProperty;
            }
            set
            {
                this._IsRefreshViewProperty = value;
            }
        }
        
        public virtual P<bool> HasNoReadEmailProperty
        {
            get
            {
                return this._HasNoReadEmailProperty;
            }
            set
            {
                this._HasNoReadEmailProperty = value;
            }
        }
        
        public virtual P<string> LeftTimeProperty
        {
            get
            {
                return this._LeftTimeProperty;
            }
            set
            {
                this._LeftTimeProperty = value;
            }
        }
        
        public virtual P<string> TypeProperty
        {
            get
            {
                return this._TypeProperty;
            }
            set
            {
                this._TypeProperty = value;
            }
        }
        
        public virtual P<string> TitleProperty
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
        
        public virtual P<string> ContentProperty
        {
            get
            {
                return this._ContentProperty;
            }
            set
            {
                this._ContentProperty = value;
            }
        }
        
        /// <summary>
        /// Goes through the property object's Value, so it throws if IsRefreshViewProperty is still
        /// null; the five accessors below follow the same rule.
        /// </summary>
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
        
        public virtual bool HasNoReadEmail
        {
            get
            {
                return this.HasNoReadEmailProperty.Value;
            }
            set
            {
                this.HasNoReadEmailProperty.Value = value;
            }
        }
        
        public virtual string LeftTime
        {
            get
            {
                return this.LeftTimeProperty.Value;
            }
            set
            {
                this.LeftTimeProperty.Value = value;
            }
        }
        
        public virtual string Type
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
        
        public virtual string Title
        {
            get
            {
                return this.TitleProperty.Value;
            }
            set
            {
                this.TitleProperty.Value = value;
            }
        }
        
        public virtual string Content
        {
            get
            {
                return this.ContentProperty.Value;
            }
            set
            {
                this.ContentProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Unlike the scalar members, the collections have no Value wrapper: callers get the
        /// collection object itself, which is null before Bind.
        /// </summary>
        public virtual ModelCollection<string> EmailAwards
        {
            get
            {
                return this._EmailAwards;
            }
            set
            {
                this._EmailAwards = value;
            }
        }
        
        public virtual ModelCollection<EmailItemViewModel> EmailItems
        {
            get
            {
                return this._EmailItems;
            }
            set
            {
                this._EmailItems = value;
            }
        }
        
        /// <summary>
        /// Calls base.Bind first, then builds each property with this view model as owner and a
        /// name; those names are the same strings Read and Write use as keys.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this._IsRefreshViewProperty = new P<bool>(this, "IsRefreshView");
            this._HasNoReadEmailProperty = new P<bool>(this, "HasNoReadEmail");
            this._LeftTimeProperty = new P<string>(this, "LeftTime");
            this._TypeProperty = new P<string>(this, "Type");
            this._TitleProperty = new P<string>(this, "Title");
            this._ContentProperty = new P<string>(this, "Content");
            this._EmailAwards = new ModelCollection<string>(this, "EmailAwards");
            this._EmailItems = new ModelCollection<EmailItemViewModel>(this, "EmailItems");
        }
        
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Each scalar is assigned through its accessor, so the value lands in the property
            // object created in Bind; the keys mirror the ones in Write.
            this.IsRefreshView = stream.DeserializeBool("IsRefreshView");
            this.HasNoReadEmail = stream.DeserializeBool("HasNoReadEmail");
            this.LeftTime = stream.DeserializeString("LeftTime");
            this.Type = stream.DeserializeString("Type");
            this.Title = stream.DeserializeString("Title");
            this.Content = stream.DeserializeString("Content");
            // Items are read only when the stream asks for deep serialization, matching Write;
            // otherwise the current list stays as it is.
            if (stream.DeepSerialize)
            {
                // Clearing first makes the loaded array replace the list instead of adding to it;
                // with 3 items present and 2 in the stream, 2 remain.
                this.EmailItems.Clear();
                this.EmailItems.AddRange(stream.DeserializeObjectArray<EmailItemViewModel>("EmailItems"));
            }
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("IsRefreshView", this.IsRefreshView);
            stream.SerializeBool("HasNoReadEmail", this.HasNoReadEmail);
            stream.SerializeString("LeftTime", this.LeftTime);
            stream.SerializeString("Type", this.Type);
            stream.SerializeString("Title", this.Title);
            stream.SerializeString("Content", this.Content);
            // Without deep serialization the items are left out entirely; EmailAwards is not
            // written in either case.
            if (stream.DeepSerialize)
            {
                stream.SerializeArray<EmailItemViewModel>("EmailItems", this.EmailItems);
            }
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            // Adds no commands of its own, so only the base class's commands are listed.
            base.FillCommands(list);
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // The six scalar properties pass all four flags as false.
            list.Add(new ViewModelPropertyInfo(this._IsRefreshViewProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._HasNoReadEmailProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._LeftTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TitleProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ContentProperty, false, false, false, false));
            // Both collections set the third argument to true; EmailItems, whose elements are view
            // models, also sets the second.
            list.Add(new ViewModelPropertyInfo(this._EmailAwards, false, true, false, false));
            list.Add(new ViewModelPropertyInfo(this._EmailItems, true, true, false, false));
        }
    }
}
