/*
 * Holds the data for one scenic-information screen as a uFrame view model, with text, ids and
 * pictures for two hotel slots and two food slots, four standalone text values and a collection of
 * travel-note child view models. Each value lives in an observable P<T> object, or a
 * ModelCollection for the notes, which stays null until Bind creates it. Plain-typed accessors
 * then read and write through those objects. Read and Write move every string and int value, plus
 * the note collection on deep serialization, to and from a uFrame serializer stream under fixed
 * string keys. FillProperties lists all of these objects for the framework. The usable order is
 * construct, then Bind, then any accessor, Read or Write.
 */
namespace TaldeTec {
    
    
    /// <summary>
    /// Base view model that owns every observable value of the screen, with the empty
    /// ScenicInformationGuiViewModel below as the concrete type. The fields come in two numbered
    /// slots for hotels and two for food, and each slot has a name, pay, labels, comment sum, id
    /// and picture. That makes twenty-four slot fields, plus four standalone strings and one
    /// collection.
    /// </summary>
    public class ScenicInformationGuiViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        /// <summary>
        /// Every P&lt;T&gt; field here starts as null and is assigned only in Bind, so nothing in
        /// this class can hold a value before Bind has run.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _HotelName2Property;
        
        private uFrame.MVVM.ViewModels.P<string> _HotelPay2Property;
        
        private uFrame.MVVM.ViewModels.P<string> _HotelPay1Property;
        
        private uFrame.MVVM.ViewModels.P<string> _HotelName1Property;
        
        private uFrame.MVVM.ViewModels.P<string> _FoodLabels2Property;
        
        /// <summary>
        /// Ids are the only int-valued members. Read and Write move them with DeserializeInt and
        /// SerializeInt, while the pay, labels and comment sums are held as text with no numeric
        /// handling in this class.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<int> _HotelId2Property;
        
        private uFrame.MVVM.ViewModels.P<string> _FoodLabels1Property;
        
        private uFrame.MVVM.ViewModels.P<string> _FoodName2Property;
        
        private uFrame.MVVM.ViewModels.P<string> _HotelLabels2Property;
        
        private uFrame.MVVM.ViewModels.P<int> _FoodId1Property;
        
        /// <summary>
        /// Picture fields hold UnityEngine.Texture2D references. Unlike every other P&lt;T&gt;
        /// field, they are absent from Read and Write, so a deserialized instance keeps whatever
        /// picture was assigned in memory, or null after a fresh Bind.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> _FoodPicture2Property;
        
        /// <summary>
        /// PlayTimeStr, PlayDayStr, PersonalPayStr and ScenicInformationStr belong to neither
        /// numbered slot. There is one of each for the whole screen, and each is serialized as a
        /// string like the slot text.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _PlayTimeStrProperty;
        
        private uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> _FoodPicture1Property;
        
        private uFrame.MVVM.ViewModels.P<string> _FoodCommentSum1Property;
        
        private uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> _HotelPicture1Property;
        
        private uFrame.MVVM.ViewModels.P<int> _FoodId2Property;
        
        private uFrame.MVVM.ViewModels.P<string> _ScenicInformationStrProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _FoodCommentSum2Property;
        
        private uFrame.MVVM.ViewModels.P<string> _FoodPay1Property;
        
        private uFrame.MVVM.ViewModels.P<string> _PlayDayStrProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _FoodName1Property;
        
        private uFrame.MVVM.ViewModels.P<string> _PersonalPayStrProperty;
        
        private uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> _HotelPicture2Property;
        
        private uFrame.MVVM.ViewModels.P<string> _HotelLabels1Property;
        
        private uFrame.MVVM.ViewModels.P<string> _HotelCommentSum2Property;
        
        private uFrame.MVVM.ViewModels.P<string> _FoodPay2Property;
        
        private uFrame.MVVM.ViewModels.P<string> _HotelCommentSum1Property;
        
        private uFrame.MVVM.ViewModels.P<int> _HotelId1Property;
        
        /// <summary>
        /// Child view models for the travel notes. Bind creates the collection, and Read and Write
        /// handle it only when the stream requests deep serialization.
        /// </summary>
        private uFrame.MVVM.ViewModels.ModelCollection<TravelNoteItemViewModel> _TravelNoteItems;

        /// <summary>
        /// The constructor only passes the event aggregator to the base ViewModel and builds no
        /// property objects, so Bind must run before any value accessor, Read or Write is used.
        /// </summary>
        public ScenicInformationGuiViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// Each ...Property accessor exposes the P&lt;T&gt; object itself, for code that needs the
        /// observable rather than its value. The setter swaps in a different object, so anyone
        /// holding the earlier one keeps that old object, and the plain accessor further down
        /// starts using the new one.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<string> HotelName2Property {
            get {
                return _HotelName2Property;
            }
            set {
                _HotelName2Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> HotelPay2Property {
            get {
                return _HotelPay2Property;
            }
            set {
                _HotelPay2Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> HotelPay1Property {
            get {
                return _HotelPay1Property;
            }
            set {
                _HotelPay1Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> HotelName1Property {
            get {
                return _HotelName1Property;
            }
            set {
                _HotelName1Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> FoodLabels2Property {
            get {
                return _FoodLabels2Property;
            }
            set {
                _FoodLabels2Property = value;
            }
        }
        
        /// <summary>
        /// The observable for the second hotel id. It stays null until Bind, like every other slot
        /// observable.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<int> HotelId2Property {
            get {
                return _HotelId2Property;
            }
            set {
                _HotelId2Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> FoodLabels1Property {
            get {
                return _FoodLabels1Property;
            }
            set {
                _FoodLabels1Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> FoodName2Property {
            get {
                return _FoodName2Property;
            }
            set {
                _FoodName2Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> HotelLabels2Property {
            get {
                return _HotelLabels2Property;
            }
            set {
                _HotelLabels2Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> FoodId1Property {
            get {
                return _FoodId1Property;
            }
            set {
                _FoodId1Property = value;
            }
        }
        
        /// <summary>
        /// The observable for the second food picture. Bind creates it and FillProperties lists it,
        /// but Read and Write skip it.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> FoodPicture2Property {
            get {
                return _FoodPicture2Property;
            }
            set {
                _FoodPicture2Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> PlayTimeStrProperty {
            get {
                return _PlayTimeStrProperty;
            }
            set {
                _PlayTimeStrProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> FoodPicture1Property {
            get {
                return _FoodPicture1Property;
            }
            set {
                _FoodPicture1Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> FoodCommentSum1Property {
            get {
                return _FoodCommentSum1Property;
            }
            set {
                _FoodCommentSum1Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> HotelPicture1Property {
            get {
                return _HotelPicture1Property;
            }
            set {
                _HotelPicture1Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> FoodId2Property {
            get {
                return _FoodId2Property;
            }
            set {
                _FoodId2Property = value;
            }
        }
        
        /// <summary>
        /// The observable for the standalone scenic information text. It is shared by the whole
        /// screen rather than tied to a hotel or food slot.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<string> ScenicInformationStrProperty {
            get {
                return _ScenicInformationStrProperty;
            }
            set {
                _ScenicInformationStrProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> FoodCommentSum2Property {
            get {
                return _FoodCommentSum2Property;
            }
            set {
                _FoodCommentSum2Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> FoodPay1Property {
            get {
                return _FoodPay1Property;
            }
            set {
                _FoodPay1Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> PlayDayStrProperty {
            get {
                return _PlayDayStrProperty;
            }
            set {
                _PlayDayStrProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> FoodName1Property {
            get {
                return _FoodName1Property;
            }
            set {
                _FoodName1Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> PersonalPayStrProperty {
            get {
                return _PersonalPayStrProperty;
            }
            set {
                _PersonalPayStrProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> HotelPicture2Property {
            get {
                return _HotelPicture2Property;
            }
            set {
                _HotelPicture2Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> HotelLabels1Property {
            get {
                return _HotelLabels1Property;
            }
            set {
                _HotelLabels1Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> HotelCommentSum2Property {
            get {
                return _HotelCommentSum2Property;
            }
            set {
                _HotelCommentSum2Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> FoodPay2Property {
            get {
                return _FoodPay2Property;
            }
            set {
                _FoodPay2Property = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> HotelCommentSum1Property {
            get {
                return _HotelCommentSum1Property;
            }
            set {
                _HotelCommentSum1Property = value;
            }
        }
        
        /// <summary>
        /// The last of the observable accessors, for the first hotel id. The same null-until-Bind
        /// rule applies to it.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<int> HotelId1Property {
            get {
                return _HotelId1Property;
            }
            set {
                _HotelId1Property = value;
            }
        }
        
        /// <summary>
        /// Each plain accessor reads or writes .Value on the matching P&lt;T&gt; object and stores
        /// nothing itself. For example, setting HotelName2 to "A" sets HotelName2Property.Value to
        /// "A". Because the accessor dereferences the field, it throws NullReferenceException if
        /// Bind has not run or if the ...Property setter was given null.
        /// </summary>
        public virtual string HotelName2 {
            get {
                return HotelName2Property.Value;
            }
            set {
                HotelName2Property.Value = value;
            }
        }
        
        public virtual string HotelPay2 {
            get {
                return HotelPay2Property.Value;
            }
            set {
                HotelPay2Property.Value = value;
            }
        }
        
        public virtual string HotelPay1 {
            get {
                return HotelPay1Property.Value;
            }
            set {
                HotelPay1Property.Value = value;
            }
        }
        
        public virtual string HotelName1 {
            get {
                return HotelName1Property.Value;
            }
            set {
                HotelName1Property.Value = value;
            }
        }
        
        public virtual string FoodLabels2 {
            get {
                return FoodLabels2Property.Value;
            }
            set {
                FoodLabels2Property.Value = value;
            }
        }
        
        /// <summary>
        /// Int accessor for the second hotel id. Read sets it from DeserializeInt("HotelId2"), and
        /// Write emits it with SerializeInt under the same key.
        /// </summary>
        public virtual int HotelId2 {
            get {
                return HotelId2Property.Value;
            }
            set {
                HotelId2Property.Value = value;
            }
        }
        
        public virtual string FoodLabels1 {
            get {
                return FoodLabels1Property.Value;
            }
            set {
                FoodLabels1Property.Value = value;
            }
        }
        
        public virtual string FoodName2 {
            get {
                return FoodName2Property.Value;
            }
            set {
                FoodName2Property.Value = value;
            }
        }
        
        public virtual string HotelLabels2 {
            get {
                return HotelLabels2Property.Value;
            }
            set {
                HotelLabels2Property.Value = value;
            }
        }
        
        public virtual int FoodId1 {
            get {
                return FoodId1Property.Value;
            }
            set {
                FoodId1Property.Value = value;
            }
        }
        
        /// <summary>
        /// Texture accessor for the second food picture. Values set here survive only in memory,
        /// because the serializer methods below never touch any picture.
        /// </summary>
        public virtual UnityEngine.Texture2D FoodPicture2 {
            get {
                return FoodPicture2Property.Value;
            }
            set {
                FoodPicture2Property.Value = value;
            }
        }
        
        /// <summary>
        /// Read and Write move this standalone text under the key "PlayTimeStr". As with every
        /// string member, the value is passed through unchanged.
        /// </summary>
        public virtual string PlayTimeStr {
            get {
                return PlayTimeStrProperty.Value;
            }
            set {
                PlayTimeStrProperty.Value = value;
            }
        }
        
        public virtual UnityEngine.Texture2D FoodPicture1 {
            get {
                return FoodPicture1Property.Value;
            }
            set {
                FoodPicture1Property.Value = value;
            }
        }
        
        public virtual string FoodCommentSum1 {
            get {
                return FoodCommentSum1Property.Value;
            }
            set {
                FoodCommentSum1Property.Value = value;
            }
        }
        
        public virtual UnityEngine.Texture2D HotelPicture1 {
            get {
                return HotelPicture1Property.Value;
            }
            set {
                HotelPicture1Property.Value = value;
            }
        }
        
        public virtual int FoodId2 {
            get {
                return FoodId2Property.Value;
            }
            set {
                FoodId2Property.Value = value;
            }
        }
        
        /// <summary>
        /// The value accessor for the standalone scenic information text, stored in
        /// ScenicInformationStrProperty.Value.
        /// </summary>
        public virtual string ScenicInformationStr {
            get {
                return ScenicInformationStrProperty.Value;
            }
            set {
                ScenicInformationStrProperty.Value = value;
            }
        }
        
        public virtual string FoodCommentSum2 {
            get {
                return FoodCommentSum2Property.Value;
            }
            set {
                FoodCommentSum2Property.Value = value;
            }
        }
        
        public virtual string FoodPay1 {
            get {
                return FoodPay1Property.Value;
            }
            set {
                FoodPay1Property.Value = value;
            }
        }
        
        public virtual string PlayDayStr {
            get {
                return PlayDayStrProperty.Value;
            }
            set {
                PlayDayStrProperty.Value = value;
            }
        }
        
        public virtual string FoodName1 {
            get {
                return FoodName1Property.Value;
            }
            set {
                FoodName1Property.Value = value;
            }
        }
        
        public virtual string PersonalPayStr {
            get {
                return PersonalPayStrProperty.Value;
            }
            set {
                PersonalPayStrProperty.Value = value;
            }
        }
        
        public virtual UnityEngine.Texture2D HotelPicture2 {
            get {
                return HotelPicture2Property.Value;
            }
            set {
                HotelPicture2Property.Value = value;
            }
        }
        
        public virtual string HotelLabels1 {
            get {
                return HotelLabels1Property.Value;
            }
            set {
                HotelLabels1Property.Value = value;
            }
        }
        
        public virtual string HotelCommentSum2 {
            get {
                return HotelCommentSum2Property.Value;
            }
            set {
                HotelCommentSum2Property.Value = value;
            }
        }
        
        public virtual string FoodPay2 {
            get {
                return FoodPay2Property.Value;
            }
            set {
                FoodPay2Property.Value = value;
            }
        }
        
        public virtual string HotelCommentSum1 {
            get {
                return HotelCommentSum1Property.Value;
            }
            set {
                HotelCommentSum1Property.Value = value;
            }
        }
        
        /// <summary>
        /// Last of the value accessors, for the first hotel id. It is stored as an int in
        /// HotelId1Property.Value and serialized under "HotelId1".
        /// </summary>
        public virtual int HotelId1 {
            get {
                return HotelId1Property.Value;
            }
            set {
                HotelId1Property.Value = value;
            }
        }
        
        /// <summary>
        /// The setter replaces the whole collection object. A deep Read clears and refills whatever
        /// instance is held here at that moment, so the property must refer to a live collection,
        /// such as the one Bind creates, before a deep Read.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.ModelCollection<TravelNoteItemViewModel> TravelNoteItems {
            get {
                return _TravelNoteItems;
            }
            set {
                _TravelNoteItems = value;
            }
        }
        
        /// <summary>
        /// Calls base.Bind first, then creates one P&lt;T&gt; per value and the note collection,
        /// each tied to this owner and a name string. Calling Bind again builds fresh objects, so
        /// values held by the earlier objects are no longer reachable through the accessors.
        /// </summary>
        public override void Bind() {
            base.Bind();
            // The name given to each P<T> is the same text used as the serializer key in Read and
            // Write, for example "HotelName2" for this field. Renaming one without the others
            // breaks that correspondence.
            this._HotelName2Property = new uFrame.MVVM.ViewModels.P<string>(this, "HotelName2");
            this._HotelPay2Property = new uFrame.MVVM.ViewModels.P<string>(this, "HotelPay2");
            this._HotelPay1Property = new uFrame.MVVM.ViewModels.P<string>(this, "HotelPay1");
            this._HotelName1Property = new uFrame.MVVM.ViewModels.P<string>(this, "HotelName1");
            this._FoodLabels2Property = new uFrame.MVVM.ViewModels.P<string>(this, "FoodLabels2");
            this._HotelId2Property = new uFrame.MVVM.ViewModels.P<int>(this, "HotelId2");
            this._FoodLabels1Property = new uFrame.MVVM.ViewModels.P<string>(this, "FoodLabels1");
            this._FoodName2Property = new uFrame.MVVM.ViewModels.P<string>(this, "FoodName2");
            this._HotelLabels2Property = new uFrame.MVVM.ViewModels.P<string>(this, "HotelLabels2");
            this._FoodId1Property = new uFrame.MVVM.ViewModels.P<int>(this, "FoodId1");
            // Picture observables are created here like all the others, so their values start out
            // null and are set only through the accessors.
            this._FoodPicture2Property = new uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D>(this, "FoodPicture2");
            this._PlayTimeStrProperty = new uFrame.MVVM.ViewModels.P<string>(this, "PlayTimeStr");
            this._FoodPicture1Property = new uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D>(this, "FoodPicture1");
            this._FoodCommentSum1Property = new uFrame.MVVM.ViewModels.P<string>(this, "FoodCommentSum1");
            this._HotelPicture1Property = new uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D>(this, "HotelPicture1");
            this._FoodId2Property = new uFrame.MVVM.ViewModels.P<int>(this, "FoodId2");
            this._ScenicInformationStrProperty = new uFrame.MVVM.ViewModels.P<string>(this, "ScenicInformationStr");
            this._FoodCommentSum2Property = new uFrame.MVVM.ViewModels.P<string>(this, "FoodCommentSum2");
            this._FoodPay1Property = new uFrame.MVVM.ViewModels.P<string>(this, "FoodPay1");
            this._PlayDayStrProperty = new uFrame.MVVM.ViewModels.P<string>(this, "PlayDayStr");
            this._FoodName1Property = new uFrame.MVVM.ViewModels.P<string>(this, "FoodName1");
            this._PersonalPayStrProperty = new uFrame.MVVM.ViewModels.P<string>(this, "PersonalPayStr");
            this._HotelPicture2Property = new uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D>(this, "HotelPicture2");
            this._HotelLabels1Property = new uFrame.MVVM.ViewModels.P<string>(this, "HotelLabels1");
            this._HotelCommentSum2Property = new uFrame.MVVM.ViewModels.P<string>(this, "HotelCommentSum2");
            this._FoodPay2Property = new uFrame.MVVM.ViewModels.P<string>(this, "FoodPay2");
            this._HotelCommentSum1Property = new uFrame.MVVM.ViewModels.P<string>(this, "HotelCommentSum1");
            this._HotelId1Property = new uFrame.MVVM.ViewModels.P<int>(this, "HotelId1");
            // The collection is created empty. It is filled only by code that adds items or by a
            // deep Read.
            this._TravelNoteItems = new uFrame.MVVM.ViewModels.ModelCollection<TravelNoteItemViewModel>(this, "TravelNoteItems");
        }
        
        /// <summary>
        /// Restores state by assigning each string and int value through its plain accessor, so
        /// Bind must already have run. The keys and their order mirror Write one-for-one. For
        /// example, the value written with SerializeInt("FoodId1", ...) comes back through
        /// DeserializeInt("FoodId1") into FoodId1Property.Value. The four picture values are not
        /// read.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Read(stream);
            // base.Read runs first so the inherited ViewModel state is restored before this
            // class's own keys.
            this.HotelName2 = stream.DeserializeString("HotelName2");
            this.HotelPay2 = stream.DeserializeString("HotelPay2");
            this.HotelPay1 = stream.DeserializeString("HotelPay1");
            this.HotelName1 = stream.DeserializeString("HotelName1");
            this.FoodLabels2 = stream.DeserializeString("FoodLabels2");
            // Ids are read as ints, and all other non-picture values as strings, matching the
            // SerializeInt and SerializeString calls in Write.
            this.HotelId2 = stream.DeserializeInt("HotelId2");
            this.FoodLabels1 = stream.DeserializeString("FoodLabels1");
            this.FoodName2 = stream.DeserializeString("FoodName2");
            this.HotelLabels2 = stream.DeserializeString("HotelLabels2");
            this.FoodId1 = stream.DeserializeInt("FoodId1");
            this.PlayTimeStr = stream.DeserializeString("PlayTimeStr");
            this.FoodCommentSum1 = stream.DeserializeString("FoodCommentSum1");
            this.FoodId2 = stream.DeserializeInt("FoodId2");
            this.ScenicInformationStr = stream.DeserializeString("ScenicInformationStr");
            this.FoodCommentSum2 = stream.DeserializeString("FoodCommentSum2");
            this.FoodPay1 = stream.DeserializeString("FoodPay1");
            this.PlayDayStr = stream.DeserializeString("PlayDayStr");
            this.FoodName1 = stream.DeserializeString("FoodName1");
            this.PersonalPayStr = stream.DeserializeString("PersonalPayStr");
            this.HotelLabels1 = stream.DeserializeString("HotelLabels1");
            this.HotelCommentSum2 = stream.DeserializeString("HotelCommentSum2");
            this.FoodPay2 = stream.DeserializeString("FoodPay2");
            this.HotelCommentSum1 = stream.DeserializeString("HotelCommentSum1");
            this.HotelId1 = stream.DeserializeInt("HotelId1");
            // On a shallow stream the note collection is left exactly as it was. Only a deep
            // stream replaces its contents.
            if (stream.DeepSerialize) {
                // Clearing first means the stream's items replace the collection instead of being
                // appended. For example, with three notes already present and two in the stream,
                // the collection ends with two, not five.
                this.TravelNoteItems.Clear();
                this.TravelNoteItems.AddRange(stream.DeserializeObjectArray<TravelNoteItemViewModel>("TravelNoteItems"));
            }
        }
        
        /// <summary>
        /// Writes the inherited state through base.Write, then each string and int value under its
        /// Bind name, in the same order Read consumes them. Any new serialized member has to be
        /// added to both methods with the same key and type.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
            // Values are read through the plain accessors, so Write also requires Bind to have
            // run.
            stream.SerializeString("HotelName2", this.HotelName2);
            stream.SerializeString("HotelPay2", this.HotelPay2);
            stream.SerializeString("HotelPay1", this.HotelPay1);
            stream.SerializeString("HotelName1", this.HotelName1);
            stream.SerializeString("FoodLabels2", this.FoodLabels2);
            // HotelId2 goes through SerializeInt, which pairs with the DeserializeInt call for the
            // same key in Read.
            stream.SerializeInt("HotelId2", this.HotelId2);
            stream.SerializeString("FoodLabels1", this.FoodLabels1);
            stream.SerializeString("FoodName2", this.FoodName2);
            stream.SerializeString("HotelLabels2", this.HotelLabels2);
            stream.SerializeInt("FoodId1", this.FoodId1);
            stream.SerializeString("PlayTimeStr", this.PlayTimeStr);
            stream.SerializeString("FoodCommentSum1", this.FoodCommentSum1);
            stream.SerializeInt("FoodId2", this.FoodId2);
            stream.SerializeString("ScenicInformationStr", this.ScenicInformationStr);
            stream.SerializeString("FoodCommentSum2", this.FoodCommentSum2);
            stream.SerializeString("FoodPay1", this.FoodPay1);
            stream.SerializeString("PlayDayStr", this.PlayDayStr);
            stream.SerializeString("FoodName1", this.FoodName1);
            stream.SerializeString("PersonalPayStr", this.PersonalPayStr);
            stream.SerializeString("HotelLabels1", this.HotelLabels1);
            stream.SerializeString("HotelCommentSum2", this.HotelCommentSum2);
            stream.SerializeString("FoodPay2", this.FoodPay2);
            stream.SerializeString("HotelCommentSum1", this.HotelCommentSum1);
            stream.SerializeInt("HotelId1", this.HotelId1);
            // The note array is written only on deep serialization, so a shallow stream carries no
            // "TravelNoteItems" entry. This matches the guarded block in Read.
            if (stream.DeepSerialize) {
                // The notes are handed to SerializeArray as TravelNoteItemViewModel items under
                // the key "TravelNoteItems", which a deep Read passes to DeserializeObjectArray.
                stream.SerializeArray<TravelNoteItemViewModel>("TravelNoteItems", this.TravelNoteItems);
            }
        }
        
        /// <summary>
        /// Adds no commands beyond those the base class supplies, so the command list for this view
        /// model is exactly the base list.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Appends one ViewModelPropertyInfo per observable, in the same order Bind creates them,
        /// after the base entries. Pictures are included here even though Read and Write skip them.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // Every P<T> entry passes the same four false flags. Only the collection entry at the
            // end differs.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HotelName2Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HotelPay2Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HotelPay1Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HotelName1Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FoodLabels2Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HotelId2Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FoodLabels1Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FoodName2Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HotelLabels2Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FoodId1Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FoodPicture2Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._PlayTimeStrProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FoodPicture1Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FoodCommentSum1Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HotelPicture1Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FoodId2Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ScenicInformationStrProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FoodCommentSum2Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FoodPay1Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._PlayDayStrProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FoodName1Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._PersonalPayStrProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HotelPicture2Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HotelLabels1Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HotelCommentSum2Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._FoodPay2Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HotelCommentSum1Property, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HotelId1Property, false, false, false, false));
            // The note collection is listed with true for the first two flags and false for the
            // last two, unlike every single-value property above.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._TravelNoteItems, true, true, false, false));
        }
    }
    
    /// <summary>
    /// Concrete view model type with no members of its own. All values, serialization and property
    /// listing come from the base class.
    /// </summary>
    public class ScenicInformationGuiViewModel : ScenicInformationGuiViewModelBase {
        
        /// <summary>
        /// The constructor forwards the event aggregator to the base class and does nothing else,
        /// so Bind still has to run before use.
        /// </summary>
        public ScenicInformationGuiViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
