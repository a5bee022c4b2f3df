/*
 * This class holds the bindable state of a single place: scalar fields such as name, price,
 * address and like count, three collections, and six command signals. Bind must run before
 * anything else is used, because it creates every P<T>, collection and signal, and the plain
 * wrapper properties read and write through those objects' Value. Each Execute method wraps its
 * input in a new command object and pushes it into the matching signal with OnNext. Read and Write
 * move the scalar values through a uFrame serializer stream, and move Comments and Cards only when
 * the stream is deep. FillCommands and FillProperties describe the same signals and backing fields
 * to the framework.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
namespace TaldeTec
{
	/// <summary>
	/// Every reference-typed field below starts as null, and only Bind assigns it. On a constructed
	/// instance that has not been bound, reading a wrapper such as Price or Comments, or calling an
	/// Execute method, throws a NullReferenceException.
	/// </summary>
	public class PlaceInfoViewModelBase : ViewModel {

        /// <summary>
        /// Each P&lt;T&gt; field holds the only copy of its value. The wrapper properties further
        /// down keep no state of their own.
        /// </summary>
        private P<string> _PriceProperty;

        private P<string> _JsonNameProperty;

        /// <summary>
        /// LikeNumStr is a string that sits beside the int LikeNum. Nothing in this class keeps the
        /// two in step, so setting one leaves the other unchanged.
        /// </summary>
        private P<string> _LikeNumStrProperty;

        /// <summary>
        /// IsRefreshComment, IsRefreshCard and RefreshView are plain bool state in this class. No
        /// code here sets them or reacts to them.
        /// </summary>
        private P<bool> _IsRefreshCommentProperty;

        private P<bool> _IsLoveProperty;

        private P<string> _AddressProperty;

        private P<int> _LikeNumProperty;

        private P<string> _ImageProperty;

        private P<bool> _IsRefreshCardProperty;

        /// <summary>
        /// CommentNum is held and serialized as a string, even though LikeNum and Hot are ints.
        /// </summary>
        private P<string> _CommentNumProperty;

        private P<bool> _RefreshViewProperty;

        private P<string> _PlaceNameProperty;

        private P<string> _AudioProperty;

        private P<string> _OpenTimeProperty;

        private P<int> _PlaceTypeProperty;

        private P<int> _PlaceIdProperty;

        private P<int> _HotProperty;

        private P<string> _PhoneProperty;

        private P<string> _PlayTimeProperty;

        private P<string> _IntroProperty;

        private P<int> _PlaceDataTypeProperty;

        /// <summary>
        /// These collections are created in Bind together with the P fields. Only Comments and
        /// Cards take part in Read and Write; Labels does not.
        /// </summary>
        private  ModelCollection<PublicCommentItemViewModel> _Comments;

	    private  ModelCollection<ExploreFigureItemViewModel> _Cards;

	    private  ModelCollection<string> _Labels;

        /// <summary>
        /// The constructor only forwards the aggregator. Bind, not the constructor, is where this
        /// class creates its properties, collections and signals.
        /// </summary>
        public PlaceInfoViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

		/// <summary>
		/// The P accessors are virtual, but Bind writes the backing fields directly and
		/// FillProperties reads them directly. An override of an accessor is therefore seen by the
		/// wrapper properties such as Price, but not by those two methods.
		/// </summary>
		public virtual P<string> PriceProperty {
		    get { return _PriceProperty; }
		    set { _PriceProperty = value; }
		}
		public virtual P<string> JsonNameProperty {
		    get { return _JsonNameProperty; }
		    set { _JsonNameProperty = value; }
		}
		public virtual P<string> LikeNumStrProperty {
		    get { return _LikeNumStrProperty; }
		    set { _LikeNumStrProperty = value; }
		}
		public virtual P<bool> IsRefreshCommentProperty {
		    get { return _IsRefreshCommentProperty; }
		    set { _IsRefreshCommentProperty = value; }
		}
		public virtual P<bool> IsLoveProperty {
		    get { return _IsLoveProperty; }
		    set { _IsLoveProperty = value; }
		}
		public virtual P<string> AddressProperty {
		    get { return _AddressProperty; }
		    set { _AddressProperty = value; }
		}
		public virtual P<int> LikeNumProperty {
		    get { return _LikeNumProperty; }
		    set { _LikeNumProperty = value; }
		}
		public virtual P<string> ImageProperty {
		    get { return _ImageProperty; }
		    set { _ImageProperty = value; }
		}
		public virtual P<bool> IsRefreshCardProperty {
		    get { return _IsRefreshCardProperty; }
		    set { _IsRefreshCardProperty = value; }
		}
		public virtual P<string> CommentNumProperty {
		    get { return _CommentNumProperty; }
		    set { _CommentNumProperty = value; }
		}
		public virtual P<bool> RefreshViewProperty {
		    get { return _RefreshViewProperty; }
		    set { _RefreshViewProperty = value; }
		}
		public virtual P<string> PlaceNameProperty {
		    get { return _PlaceNameProperty; }
		    set { _PlaceNameProperty = value; }
		}
		public virtual P<string> AudioProperty {
		    get { return _AudioProperty; }
		    set { _AudioProperty = value; }
		}
		public virtual P<string> OpenTimeProperty {
		    get { return _OpenTimeProperty; }
		    set { _OpenTimeProperty = value; }
		}
		public virtual P<int> PlaceTypeProperty {
		    get { return _PlaceTypeProperty; }
		    set { _PlaceTypeProperty = value; }
		}
		public virtual P<int> PlaceIdProperty {
		    get { return _PlaceIdProperty; }
		    set { _PlaceIdProperty = value; }
		}
		public virtual P<int> HotProperty {
		    get { return _HotProperty; }
		    set { _HotProperty = value; }
		}
		public virtual P<string> PhoneProperty {
		    get { return _PhoneProperty; }
		    set { _PhoneProperty = value; }
		}
		public virtual P<string> PlayTimeProperty {
		    get { return _PlayTimeProperty; }
		    set { _PlayTimeProperty = value; }
		}
		public virtual P<string> IntroProperty {
		    get { return _IntroProperty; }
		    set { _IntroProperty = value; }
		}
		public virtual P<int> PlaceDataTypeProperty {
		    get { return _PlaceDataTypeProperty; }
		    set { _PlaceDataTypeProperty = value; }
		}
	
		/// <summary>
		/// The wrapper reads and writes PriceProperty.Value, so a value set here is the same value
		/// that anything bound to the P object sees.
		/// </summary>
		public virtual string Price
		{
		    get { return PriceProperty.Value; }
		    set { PriceProperty.Value = value; }
		}
	
		public virtual string JsonName
		{
		    get { return JsonNameProperty.Value; }
		    set { JsonNameProperty.Value = value; }
		}
	
		public virtual string LikeNumStr
		{
		    get { return LikeNumStrProperty.Value; }
		    set { LikeNumStrProperty.Value = value; }
		}
	
		public virtual bool IsRefreshComment
		{
		    get { return IsRefreshCommentProperty.Value; }
		    set { IsRefreshCommentProperty.Value = value; }
		}
	
		public virtual bool IsLove
		{
		    get { return IsLoveProperty.Value; }
		    set { IsLoveProperty.Value = value; }
		}
	
		public virtual string Address
		{
		    get { return AddressProperty.Value; }
		    set { AddressProperty.Value = value; }
		}
	
		/// <summary>
		/// LikeNum accepts any int, including zero and negative values. No range check or rounding
		/// is applied here or in Read.
		/// </summary>
		public virtual int LikeNum
		{
		    get { return LikeNumProperty.Value; }
		    set { LikeNumProperty.Value = value; }
		}
	
		public virtual string Image
		{
		    get { return ImageProperty.Value; }
		    set { ImageProperty.Value = value; }
		}
	
		public virtual bool IsRefreshCard
		{
		    get { return IsRefreshCardProperty.Value; }
		    set { IsRefreshCardProperty.Value = value; }
		}
	
		public virtual string CommentNum
		{
		    get { return CommentNumProperty.Value; }
		    set { CommentNumProperty.Value = value; }
		}
	
		public virtual bool RefreshView
		{
		    get { return RefreshViewProperty.Value; }
		    set { RefreshViewProperty.Value = value; }
		}
	
		public virtual string PlaceName
		{
		    get { return PlaceNameProperty.Value; }
		    set { PlaceNameProperty.Value = value; }
		}
	
		public virtual string Audio
		{
		    get { return AudioProperty.Value; }
		    set { AudioProperty.Value = value; }
		}
	
		public virtual string OpenTime
		{
		    get { return OpenTimeProperty.Value; }
		    set { OpenTimeProperty.Value = value; }
		}
	
		public virtual int PlaceType
		{
		    get { return PlaceTypeProperty.Value; }
		    set { PlaceTypeProperty.Value = value; }
		}
	
		public virtual int PlaceId
		{
		    get { return PlaceIdProperty.Value; }
		    set { PlaceIdProperty.Value = value; }
		}
	
		public virtual int Hot
		{
		    get { return HotProperty.Value; }
		    set { HotProperty.Value = value; }
		}
	
		public virtual string Phone
		{
		    get { return PhoneProperty.Value; }
		    set { PhoneProperty.Value = value; }
		}
	
		public virtual string PlayTime
		{
		    get { return PlayTimeProperty.Value; }
		    set { PlayTimeProperty.Value = value; }
		}
	
		public virtual string Intro
		{
		    get { return IntroProperty.Value; }
		    set { IntroProperty.Value = value; }
		}
	
		public virtual int PlaceDataType
		{
		    get { return PlaceDataTypeProperty.Value; }
		    set { PlaceDataTypeProperty.Value = value; }
		}
		/// <summary>
		/// Replacing a collection through this setter changes the object that Read, Write and
		/// FillProperties use afterward. Read clears and refills whichever instance is current at
		/// the time of the call.
		/// </summary>
		public virtual ModelCollection<PublicCommentItemViewModel> Comments {
		    get { return _Comments; }
		    set { _Comments = value; }
		}
		public virtual ModelCollection<ExploreFigureItemViewModel> Cards {
		    get { return _Cards; }
		    set { _Cards = value; }
		}
		public virtual ModelCollection<string> Labels {
		    get { return _Labels; }
		    set { _Labels = value; }
		}
        /// <summary>
        /// The signal fields also stay null until Bind. Unlike the P fields, Bind assigns them
        /// through the virtual property setters below.
        /// </summary>
        private uFrame.MVVM.ViewModels.Signal<RefreshDataCommand> _RefreshData;

        private uFrame.MVVM.ViewModels.Signal<AddLoveCommand> _AddLove;

        private uFrame.MVVM.ViewModels.Signal<RefreshCardsCommand> _RefreshCards;

        private uFrame.MVVM.ViewModels.Signal<RefreshCommentsCommand> _RefreshComments;

        private uFrame.MVVM.ViewModels.Signal<AddPublicCommentCommand> _AddPublicComment;

        private uFrame.MVVM.ViewModels.Signal<RefreshCommentSumCommand> _RefreshCommentSum;
        /// <summary>
        /// The setter is virtual and is the path Bind uses. An override of it therefore sees the
        /// signal that Bind creates.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.Signal<RefreshDataCommand> RefreshData
        {
            get
            {
                return _RefreshData;
            }
            set
            {
                _RefreshData = value;
            }
        }
        public virtual uFrame.MVVM.ViewModels.Signal<AddLoveCommand> AddLove
        {
            get
            {
                return _AddLove;
            }
            set
            {
                _AddLove = value;
            }
        }
        public virtual uFrame.MVVM.ViewModels.Signal<RefreshCardsCommand> RefreshCards
        {
            get
            {
                return _RefreshCards;
            }
            set
            {
                _RefreshCards = value;
            }
        }
        public virtual uFrame.MVVM.ViewModels.Signal<RefreshCommentsCommand> RefreshComments
        {
            get
            {
                return _RefreshComments;
            }
            set
            {
                _RefreshComments = value;
            }
        }
        public virtual uFrame.MVVM.ViewModels.Signal<AddPublicCommentCommand> AddPublicComment
        {
            get
            {
                return _AddPublicComment;
            }
            set
            {
                _AddPublicComment = value;
            }
        }
        public virtual uFrame.MVVM.ViewModels.Signal<RefreshCommentSumCommand> RefreshCommentSum
        {
            get
            {
                return _RefreshCommentSum;
            }
            set
            {
                _RefreshCommentSum = value;
            }
        }

        /// <summary>
        /// base.Bind runs first, so the base class is set up before this class creates its own
        /// members. The signals are created next, then the properties and collections. After this
        /// method returns, every accessor and Execute method in the class is usable.
        /// </summary>
        public override void Bind()
        {
            base.Bind(); 
            // Each signal is built with this view model as its owner. Assigning it through the
            // property means a subclass override of the setter observes it.
            RefreshData = new uFrame.MVVM.ViewModels.Signal<RefreshDataCommand>(this);
            AddLove = new uFrame.MVVM.ViewModels.Signal<AddLoveCommand>(this);
            RefreshCards = new uFrame.MVVM.ViewModels.Signal<RefreshCardsCommand>(this);
            RefreshComments = new uFrame.MVVM.ViewModels.Signal<RefreshCommentsCommand>(this);
            AddPublicComment = new uFrame.MVVM.ViewModels.Signal<AddPublicCommentCommand>(this);
            RefreshCommentSum = new uFrame.MVVM.ViewModels.Signal<RefreshCommentSumCommand>(this);
            // The name string given to each P must match the key used in Read and Write and the
            // wrapper property name. Keep all three in step when renaming or adding a property.
            _PriceProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Price");
            _JsonNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "JsonName");
            _LikeNumStrProperty = new uFrame.MVVM.ViewModels.P<string>(this, "LikeNumStr");
            _IsRefreshCommentProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsRefreshComment");
            _IsLoveProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsLove");
            _AddressProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Address");
            _LikeNumProperty = new uFrame.MVVM.ViewModels.P<int>(this, "LikeNum");
            _ImageProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Image");
            _IsRefreshCardProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsRefreshCard");
            _CommentNumProperty = new uFrame.MVVM.ViewModels.P<string>(this, "CommentNum");
            _RefreshViewProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "RefreshView");
            _PlaceNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "PlaceName");
            _AudioProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Audio");
            _OpenTimeProperty = new uFrame.MVVM.ViewModels.P<string>(this, "OpenTime");
            _PlaceTypeProperty = new uFrame.MVVM.ViewModels.P<int>(this, "PlaceType");
            _PlaceIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "PlaceId");
            _HotProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Hot");
            _PhoneProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Phone");
            _PlayTimeProperty = new uFrame.MVVM.ViewModels.P<string>(this, "PlayTime");
            _IntroProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Intro");
            _PlaceDataTypeProperty = new uFrame.MVVM.ViewModels.P<int>(this, "PlaceDataType");
            // The collection names are given as strings as well, matching the keys used by Read,
            // Write and the command and property lists.
            _Comments = new uFrame.MVVM.ViewModels.ModelCollection<PublicCommentItemViewModel>(this, "Comments"); 
            _Cards = new uFrame.MVVM.ViewModels.ModelCollection<ExploreFigureItemViewModel>(this, "Cards"); 
            _Labels = new uFrame.MVVM.ViewModels.ModelCollection<string>(this, "Labels");
        }
        
        /// <summary>
        /// A new, empty RefreshDataCommand is pushed to the signal on every call. No state is read
        /// or changed here; the result depends entirely on whatever subscribes to RefreshData.
        /// </summary>
        public virtual void ExecuteRefreshData()
        {

            RefreshData.OnNext(new RefreshDataCommand() {
            });
        }
        /// <summary>
        /// AddLove carries no data. LikeNum and IsLove are not touched here, so any change to them
        /// must come from a subscriber of the signal.
        /// </summary>
        public virtual void ExecuteAddLove()
        {

            AddLove.OnNext(new AddLoveCommand() {
            });
        }
        public virtual void ExecuteRefreshCards()
        {

            RefreshCards.OnNext(new RefreshCardsCommand() {
            });
        }
        public virtual void ExecuteRefreshComments()
        {

            RefreshComments.OnNext(new RefreshCommentsCommand() {
            });
        }
        /// <summary>
        /// The argument is copied into the command unchanged. Null and empty strings are not
        /// filtered out and reach subscribers as they are.
        /// </summary>
        public virtual void ExecuteAddPublicComment( string argument)
        {

            AddPublicComment.OnNext(new AddPublicCommentCommand(){ 
             Argument =  argument
            });
        }
        /// <summary>
        /// Like the other parameterless Execute methods, this one only emits a fresh command object
        /// with no fields set.
        /// </summary>
        public virtual void ExecuteRefreshCommentSum()
        {

            RefreshCommentSum.OnNext(new RefreshCommentSumCommand() {
            });
        }
        
        /// <summary>
        /// base.Read runs first, so base-class state is restored before these fields. Every key and
        /// its type here mirror Write in the same order, so a property added to one method needs
        /// the same key and type in the other.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Read(stream);
		    Price = stream.DeserializeString(@"Price");
		    JsonName = stream.DeserializeString(@"JsonName");
		    LikeNumStr = stream.DeserializeString(@"LikeNumStr");
		    IsRefreshComment = stream.DeserializeBool(@"IsRefreshComment");
		    IsLove = stream.DeserializeBool(@"IsLove");
		    Address = stream.DeserializeString(@"Address");
		    LikeNum = stream.DeserializeInt(@"LikeNum");
		    Image = stream.DeserializeString(@"Image");
		    IsRefreshCard = stream.DeserializeBool(@"IsRefreshCard");
		    CommentNum = stream.DeserializeString(@"CommentNum");
		    RefreshView = stream.DeserializeBool(@"RefreshView");
		    PlaceName = stream.DeserializeString(@"PlaceName");
		    Audio = stream.DeserializeString(@"Audio");
		    OpenTime = stream.DeserializeString(@"OpenTime");
		    // The this. prefix does not change the meaning; it assigns the same PlaceType property
		    // that Write reads.
		    this.PlaceType = stream.DeserializeInt(@"PlaceType");
		    PlaceId = stream.DeserializeInt(@"PlaceId");
		    Hot = stream.DeserializeInt(@"Hot");
		    Phone = stream.DeserializeString(@"Phone");
		    PlayTime = stream.DeserializeString(@"PlayTime");
		    Intro = stream.DeserializeString(@"Intro");
		    PlaceDataType = stream.DeserializeInt(@"PlaceDataType");
	        // Comments are read only when the stream is deep. Clear followed by AddRange replaces
	        // the list rather than appending to it: with 3 comments present and 2 in the stream, 2
	        // remain. When the stream is not deep, the existing comments are left untouched.
	        if (stream.DeepSerialize) {
	            Comments.Clear();
	            Comments.AddRange(stream.DeserializeObjectArray<PublicCommentItemViewModel>(@"Comments"));
	        }
	        // Cards follow the same replace-only-when-deep rule as Comments.
	        if (stream.DeepSerialize) {
	            Cards.Clear();
	            Cards.AddRange(stream.DeserializeObjectArray<ExploreFigureItemViewModel>(@"Cards"));
	        }
        }

        /// <summary>
        /// base.Write runs first, matching the order in Read. The scalar values are always written.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
		    stream.SerializeString(@"Price", Price);
		    stream.SerializeString(@"JsonName", JsonName);
		    stream.SerializeString(@"LikeNumStr", LikeNumStr);
		    stream.SerializeBool(@"IsRefreshComment", IsRefreshComment);
		    stream.SerializeBool(@"IsLove", IsLove);
		    stream.SerializeString(@"Address", Address);
		    stream.SerializeInt(@"LikeNum", LikeNum);
		    stream.SerializeString(@"Image", Image);
		    stream.SerializeBool(@"IsRefreshCard", IsRefreshCard);
		    stream.SerializeString(@"CommentNum", CommentNum);
		    stream.SerializeBool(@"RefreshView", RefreshView);
		    stream.SerializeString(@"PlaceName", PlaceName);
		    stream.SerializeString(@"Audio", Audio);
		    stream.SerializeString(@"OpenTime", OpenTime);
		    stream.SerializeInt(@"PlaceType", this.PlaceType);
		    stream.SerializeInt(@"PlaceId", PlaceId);
		    stream.SerializeInt(@"Hot", Hot);
		    stream.SerializeString(@"Phone", Phone);
		    stream.SerializeString(@"PlayTime", PlayTime);
		    stream.SerializeString(@"Intro", Intro);
		    stream.SerializeInt(@"PlaceDataType", PlaceDataType);
	        // Comments and Cards are written only for deep streams, which mirrors Read. Labels is
	        // written in neither case, so its contents are not preserved by Write and Read.
	        if (stream.DeepSerialize) {
	            stream.SerializeArray<PublicCommentItemViewModel>(@"Comments", Comments);
	        }
	        if (stream.DeepSerialize) {
	            stream.SerializeArray<ExploreFigureItemViewModel>(@"Cards", Cards);
	        }
        }

        /// <summary>
        /// Each entry pairs the command's name with its signal instance. The list is therefore only
        /// meaningful after Bind, when the signals exist.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType typeof(void) marks a command that takes no argument, matching the
            // parameterless Execute methods.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("RefreshData", RefreshData){ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("AddLove", AddLove){ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("RefreshCards", RefreshCards){ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("RefreshComments", RefreshComments){ParameterType = typeof(void)});
            // AddPublicComment is the one command with a string parameter, which matches the
            // argument taken by ExecuteAddPublicComment.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("AddPublicComment", AddPublicComment){ParameterType = typeof(string)});
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("RefreshCommentSum", RefreshCommentSum){ParameterType = typeof(void)});
        }
        /// <summary>
        /// The backing fields are registered directly, so this list holds the exact P objects and
        /// collections that Bind created.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // All scalar properties are registered with the same four false flags.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_PriceProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_JsonNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_LikeNumStrProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsRefreshCommentProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsLoveProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_AddressProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_LikeNumProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ImageProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsRefreshCardProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_CommentNumProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_RefreshViewProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_PlaceNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_AudioProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_OpenTimeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_PlaceTypeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_PlaceIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_HotProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_PhoneProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_PlayTimeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IntroProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_PlaceDataTypeProperty, false, false, false, false));
            // Comments and Cards set the first two flags to true, which separates them from the
            // scalar entries. Their meaning is defined by the library's ViewModelPropertyInfo.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_Comments, true, true, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_Cards, true, true, false, false));
            // Labels sets only the second flag, unlike the other two collections.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_Labels, false, true, false, false));
        }
	}
}
