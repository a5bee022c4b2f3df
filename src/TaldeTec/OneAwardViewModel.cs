/*
 * Holds the data for one award entry in nineteen named properties. Each property is a P instance
 * created in Bind, with a plain getter and setter that read and write its Value. Read and Write
 * copy seventeen of these fields by name through an ISerializerStream. FillProperties registers
 * all nineteen for the framework. Bind must run before any scalar accessor, Read or Write is used,
 * because until then every backing field is null. OneAwardViewModel at the end is the concrete
 * type and adds nothing.
 */
using System;
using System.Collections.Generic;
using TaldeTec;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel.Serialization;


namespace TaldeTec {
    /// <summary>
    /// OneAwardViewModel
    /// </summary>
    public class OneAwardViewModelBase : ViewModel {
        /// <summary>
        /// All nineteen backing fields stay null until Bind assigns them. Each is later reached
        /// through its virtual ...Property accessor, so a subclass can substitute its own instance.
        /// </summary>
        private P<Int32> _AwardTypeProperty;
        private P<Int32> _UseExchangeItemIdProperty;
        private P<Int32> _ItemIdProperty;
        private P<String> _ExplainProperty;
        private P<bool> _IsUseProperty;
        private P<String> _ItemPictureProperty;
        private P<Int32> _ItemTypeProperty;
        private P<String> _SumProperty;
        private P<Int32> _BoxCountProperty;
        private P<String> _ItemNameProperty;
        private P<String> _CodeProperty;
        private P<String> _AwardBgProperty;
        private P<Int32> _EffectiveDayProperty;
        private P<String> _SouvenirUrlProperty;
        private P<bool> _IsSouvenirProperty;
        private P<Int32> _StoreIdProperty;
        private P<DateTime> _EndTimeProperty;
        private P<DateTime> _GetTimeProperty;
        private P<String> _IntroduceProperty;
        /// <summary>
        /// The constructor creates no properties. They are only built in Bind, so a newly
        /// constructed instance cannot yet be read or written through the scalar accessors.
        /// </summary>
        public OneAwardViewModelBase( IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// The setter replaces the whole P instance instead of its value. The scalar AwardType then
        /// reads and writes the new instance, while any code that kept a reference to the old one
        /// keeps that one. FillProperties reads the backing field at the moment it runs. The same
        /// pattern applies to every ...Property accessor below.
        /// </summary>
        public virtual P<Int32> AwardTypeProperty
        {
            get
            {
                return _AwardTypeProperty;
            }
            set
            {
                _AwardTypeProperty = value;
            }
        }
        
        public virtual P<Int32> UseExchangeItemIdProperty
        {
            get
            {
                return _UseExchangeItemIdProperty;
            }
            set
            {
                _UseExchangeItemIdProperty = value;
            }
        }
        
        public virtual P<Int32> ItemIdProperty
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
        
        public virtual P<String> ExplainProperty
        {
            get
            {
                return _ExplainProperty;
            }
            set
            {
                _ExplainProperty = value;
            }
        }
        
        public virtual P<bool> IsUseProperty
        {
            get
            {
                return _IsUseProperty;
            }
            set
            {
                _IsUseProperty = value;
            }
        }
        
        public virtual P<String> ItemPictureProperty
        {
            get
            {
                return _ItemPictureProperty;
            }
            set
            {
                _ItemPictureProperty = value;
            }
        }
        
        public virtual P<Int32> ItemTypeProperty
        {
            get
            {
                return _ItemTypeProperty;
            }
            set
            {
                _ItemTypeProperty = value;
            }
        }
        
        public virtual P<String> SumProperty
        {
            get
            {
                return _SumProperty;
            }
            set
            {
                _SumProperty = value;
            }
        }
        
        public virtual P<Int32> BoxCountProperty
        {
            get
            {
                return _BoxCountProperty;
            }
            set
            {
                _BoxCountProperty = value;
            }
        }
        
        public virtual P<String> ItemNameProperty
        {
            get
            {
                return _ItemNameProperty;
            }
            set
            {
                _ItemNameProperty = value;
            }
        }
        
        public virtual P<String> CodeProperty
        {
            get
            {
                return _CodeProperty;
            }
            set
            {
                _CodeProperty = value;
            }
        }
        
        public virtual P<String> AwardBgProperty
        {
            get
            {
                return _AwardBgProperty;
            }
            set
            {
                _AwardBgProperty = value;
            }
        }
        
        public virtual P<Int32> EffectiveDayProperty
        {
            get
            {
                return _EffectiveDayProperty;
            }
            set
            {
                _EffectiveDayProperty = value;
            }
        }
        
        public virtual P<String> SouvenirUrlProperty
        {
            get
            {
                return _SouvenirUrlProperty;
            }
            set
            {
                _SouvenirUrlProperty = value;
            }
        }
        
        public virtual P<bool> IsSouvenirProperty
        {
            get
            {
                return _IsSouvenirProperty;
            }
            set
            {
                _IsSouvenirProperty = value;
            }
        }
        
        public virtual P<Int32> StoreIdProperty
        {
            get
            {
                return _StoreIdProperty;
            }
            set
            {
                _StoreIdProperty = value;
            }
        }
        
        public virtual P<DateTime> EndTimeProperty
        {
            get
            {
                return _EndTimeProperty;
            }
            set
            {
                _EndTimeProperty = value;
            }
        }
        
        public virtual P<DateTime> GetTimeProperty
        {
            get
            {
                return _GetTimeProperty;
            }
            set
            {
                _GetTimeProperty = value;
            }
        }
        
        public virtual P<String> IntroduceProperty
        {
            get
            {
                return _IntroduceProperty;
            }
            set
            {
                _IntroduceProperty = value;
            }
        }
        
        /// <summary>
        /// Each scalar property goes through its ...Property accessor to .Value. For example,
        /// AwardType = 3 stores 3 in AwardTypeProperty.Value. Called before Bind, the accessor
        /// returns null and the access throws NullReferenceException.
        /// </summary>
        public virtual Int32 AwardType {
            get {
                return AwardTypeProperty.Value;         
            }
            set {
                AwardTypeProperty.Value = value;         
            }
        }
        
        public virtual Int32 UseExchangeItemId {
            get {
                return UseExchangeItemIdProperty.Value;         
            }
            set {
                UseExchangeItemIdProperty.Value = value;         
            }
        }
        
        public virtual Int32 ItemId {
            get {
                return ItemIdProperty.Value;         
            }
            set {
                ItemIdProperty.Value = value;         
            }
        }
        
        public virtual String Explain {
            get {
                return ExplainProperty.Value;         
            }
            set {
                ExplainProperty.Value = value;         
            }
        }
        
        public virtual bool IsUse {
            get {
                return IsUseProperty.Value;         
            }
            set {
                IsUseProperty.Value = value;         
            }
        }
        
        public virtual String ItemPicture {
            get {
                return ItemPictureProperty.Value;         
            }
            set {
                ItemPictureProperty.Value = value;         
            }
        }
        
        public virtual Int32 ItemType {
            get {
                return ItemTypeProperty.Value;         
            }
            set {
                ItemTypeProperty.Value = value;         
            }
        }
        
        public virtual String Sum {
            get {
                return SumProperty.Value;         
            }
            set {
                SumProperty.Value = value;         
            }
        }
        
        public virtual Int32 BoxCount {
            get {
                return BoxCountProperty.Value;         
            }
            set {
                BoxCountProperty.Value = value;         
            }
        }
        
        public virtual String ItemName {
            get {
                return ItemNameProperty.Value;         
            }
            set {
                ItemNameProperty.Value = value;         
            }
        }
        
        public virtual String Code {
            get {
                return CodeProperty.Value;         
            }
            set {
                CodeProperty.Value = value;         
            }
        }
        
        public virtual String AwardBg {
            get {
                return AwardBgProperty.Value;         
            }
            set {
                AwardBgProperty.Value = value;         
            }
        }
        
        public virtual Int32 EffectiveDay {
            get {
                return EffectiveDayProperty.Value;         
            }
            set {
                EffectiveDayProperty.Value = value;         
            }
        }
        
        public virtual String SouvenirUrl {
            get {
                return SouvenirUrlProperty.Value;         
            }
            set {
                SouvenirUrlProperty.Value = value;         
            }
        }
        
        public virtual bool IsSouvenir {
            get {
                return IsSouvenirProperty.Value;         
            }
            set {
                IsSouvenirProperty.Value = value;         
            }
        }
        
        public virtual Int32 StoreId {
            get {
                return StoreIdProperty.Value;         
            }
            set {
                StoreIdProperty.Value = value;         
            }
        }
        
        /// <summary>
        /// EndTime and GetTime are the two DateTime properties. Unlike every other property here,
        /// neither appears in Read or Write.
        /// </summary>
        public virtual DateTime EndTime {
            get {
                return EndTimeProperty.Value;         
            }
            set {
                EndTimeProperty.Value = value;         
            }
        }
        
        public virtual DateTime GetTime {
            get {
                return GetTimeProperty.Value;         
            }
            set {
                GetTimeProperty.Value = value;         
            }
        }
        
        public virtual String Introduce {
            get {
                return IntroduceProperty.Value;         
            }
            set {
                IntroduceProperty.Value = value;         
            }
        }

        /// <summary>
        /// Base binding runs first, then each field gets a new P instance. The string passed to
        /// each one matches the property name that Read and Write use as the stream key. Calling
        /// Bind again replaces all nineteen instances with fresh ones.
        /// </summary>
        public override void Bind() {
            base.Bind();
            // The this argument ties each property to this view model, and the second argument is
            // its name.
            _AwardTypeProperty = new P<Int32>(this, "AwardType");
            _UseExchangeItemIdProperty = new P<Int32>(this, "UseExchangeItemId");
            _ItemIdProperty = new P<Int32>(this, "ItemId");
            _ExplainProperty = new P<String>(this, "Explain");
            _IsUseProperty = new P<bool>(this, "IsUse");
            _ItemPictureProperty = new P<String>(this, "ItemPicture");
            _ItemTypeProperty = new P<Int32>(this, "ItemType");
            _SumProperty = new P<String>(this, "Sum");
            _BoxCountProperty = new P<Int32>(this, "BoxCount");
            _ItemNameProperty = new P<String>(this, "ItemName");
            _CodeProperty = new P<String>(this, "Code");
            _AwardBgProperty = new P<String>(this, "AwardBg");
            _EffectiveDayProperty = new P<Int32>(this, "EffectiveDay");
            _SouvenirUrlProperty = new P<String>(this, "SouvenirUrl");
            _IsSouvenirProperty = new P<bool>(this, "IsSouvenir");
            _StoreIdProperty = new P<Int32>(this, "StoreId");
            _EndTimeProperty = new P<DateTime>(this, "EndTime");
            _GetTimeProperty = new P<DateTime>(this, "GetTime");
            _IntroduceProperty = new P<String>(this, "Introduce");
        }
        
        /// <summary>
        /// Sets each value through its scalar setter, so Bind must already have run. Keys match the
        /// ones Write uses, for example "ItemId" for ItemId. Because EndTime and GetTime are never
        /// read, a Write followed by Read on another instance leaves those two at whatever that
        /// instance already held.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // The order of calls is the same as in Write. Each call names its key, so the stream
            // decides whether order matters.
            AwardType = stream.DeserializeInt("AwardType");
            UseExchangeItemId = stream.DeserializeInt("UseExchangeItemId");
            ItemId = stream.DeserializeInt("ItemId");
            Explain = stream.DeserializeString("Explain");
            IsUse = stream.DeserializeBool("IsUse");
            ItemPicture = stream.DeserializeString("ItemPicture");
            ItemType = stream.DeserializeInt("ItemType");
            Sum = stream.DeserializeString("Sum");
            BoxCount = stream.DeserializeInt("BoxCount");
            ItemName = stream.DeserializeString("ItemName");
            Code = stream.DeserializeString("Code");
            AwardBg = stream.DeserializeString("AwardBg");
            EffectiveDay = stream.DeserializeInt("EffectiveDay");
            SouvenirUrl = stream.DeserializeString("SouvenirUrl");
            IsSouvenir = stream.DeserializeBool("IsSouvenir");
            StoreId = stream.DeserializeInt("StoreId");
            // Introduce is the last serialized field. EndTime and GetTime, which come just before
            // it in Bind, are skipped here.
            Introduce = stream.DeserializeString("Introduce");
        }

        /// <summary>
        /// Writes the same seventeen keys, with the same types and order, that Read consumes.
        /// Integers go through SerializeInt, text through SerializeString and flags through
        /// SerializeBool. The two DateTime properties are omitted.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("AwardType", AwardType);
            stream.SerializeInt("UseExchangeItemId", UseExchangeItemId);
            stream.SerializeInt("ItemId", ItemId);
            stream.SerializeString("Explain", Explain);
            stream.SerializeBool("IsUse", IsUse);
            stream.SerializeString("ItemPicture", ItemPicture);
            stream.SerializeInt("ItemType", ItemType);
            stream.SerializeString("Sum", Sum);
            stream.SerializeInt("BoxCount", BoxCount);
            stream.SerializeString("ItemName", ItemName);
            stream.SerializeString("Code", Code);
            stream.SerializeString("AwardBg", AwardBg);
            stream.SerializeInt("EffectiveDay", EffectiveDay);
            stream.SerializeString("SouvenirUrl", SouvenirUrl);
            stream.SerializeBool("IsSouvenir", IsSouvenir);
            stream.SerializeInt("StoreId", StoreId);
            // After this call the stream holds seventeen entries from this class, plus whatever
            // base.Write added.
            stream.SerializeString("Introduce", Introduce);
        }
        
        /// <summary>
        /// Adds no command entries beyond those from the base class, because this view model
        /// declares no Signal fields.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Registers the backing fields as they stand when this runs. If it runs before Bind, the
        /// list receives null entries. Each of the nineteen properties gets one entry with all four
        /// flags false, including the two DateTime properties that Read and Write leave out.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // The four boolean arguments are false for every entry in this class, so all
            // properties are registered with identical flag settings.
            list.Add(new ViewModelPropertyInfo(_AwardTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_UseExchangeItemIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ItemIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ExplainProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsUseProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ItemPictureProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ItemTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_SumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_BoxCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ItemNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CodeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_AwardBgProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_EffectiveDayProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_SouvenirUrlProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsSouvenirProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_StoreIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_EndTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GetTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IntroduceProperty, false, false, false, false));
        }
    }
    
    /// <summary>
    /// The concrete type passes the aggregator to the base constructor and inherits all properties,
    /// serialization and registration unchanged.
    /// </summary>
    public class OneAwardViewModel : OneAwardViewModelBase {
        public OneAwardViewModel( IEventAggregator aggregator) : 
                base( aggregator) {
        }
    }


}
