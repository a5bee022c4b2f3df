/*
 * Holds seventeen observable values and one int-carrying refresh command on the uFrame MVVM
 * ViewModel. Bind must run before anything else touches the class, because it creates each P<T>
 * wrapper and the Signal. Until then, every plain property, Read and ExecuteRefreshFigureDetail
 * dereference null. The plain properties go through the virtual P<T> accessors, while Bind and
 * FillProperties use the private fields directly. Read and Write move each value under a string
 * key that matches the name given in Bind. FillCommands and FillProperties publish the command and
 * the wrappers to the base class.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel.Serialization;


namespace TaldeTec {
    public class FigureDetailGuiViewModelBase : ViewModel
    {
        /// <summary>
        /// Each backing wrapper stays null from construction until Bind assigns it; the constructor
        /// creates none of them.
        /// </summary>
        private P<string> _ShareImageProperty;
        private P<string> _FigureLabelProperty;
        private P<string> _IntroOriginProperty;
        private P<string> _AudioProperty;
        private P<string> _ImagesProperty;
        private P<string> _NameProperty;
        private P<string> _InfoNameProperty;
        private P<int> _FigureIdProperty;
        private P<string> _BriefProperty;
        private P<string> _ExploreNameProperty;
        private P<string> _NullNameProperty;
        private P<bool> _IsObtainProperty;
        private P<string> _NullBriefProperty;
        private P<int> _ExploreIdProperty;
        private P<string> _FigurePicturesProperty;
        private P<string> _IntroduceProperty;
        private P<int> _FigureTypeProperty;
        /// <summary>
        /// Stream of refresh commands, also null until Bind; ExecuteRefreshFigureDetail and
        /// FillCommands both read it, so both depend on Bind having run.
        /// </summary>
        private Signal<RefreshFigureDetailCommand> _RefreshFigureDetail;

        /// <summary>
        /// Only forwards the aggregator; Bind, not this constructor, creates the properties and the
        /// signal.
        /// </summary>
        public FigureDetailGuiViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
	    	}

        /// <summary>
        /// Exposes the wrapper itself. A wrapper assigned here before Bind is discarded, because
        /// Bind overwrites the field with a new one.
        /// </summary>
        public virtual P<string> ShareImageProperty
        {
            get { return _ShareImageProperty; }
            set { _ShareImageProperty = value; }
        }
        public virtual P<string> FigureLabelProperty
        {
            get { return _FigureLabelProperty; }
            set { _FigureLabelProperty = value; }
        }
        public virtual P<string> IntroOriginProperty
        {
            get { return _IntroOriginProperty; }
            set { _IntroOriginProperty = value; }
        }
        public virtual P<string> AudioProperty
        {
            get { return _AudioProperty; }
            set { _AudioProperty = value; }
        }
        public virtual P<string> ImagesProperty
        {
            get { return _ImagesProperty; }
            set { _ImagesProperty = value; }
        }
        public virtual P<string> NameProperty
        {
            get { return _NameProperty; }
            set { _NameProperty = value; }
        }
        public virtual P<string> InfoNameProperty
        {
            get { return _InfoNameProperty; }
            set { _InfoNameProperty = value; }
        }
        public virtual P<int> FigureIdProperty
        {
            get { return _FigureIdProperty; }
            set { _FigureIdProperty = value; }
        }
        public virtual P<string> BriefProperty
        {
            get { return _BriefProperty; }
            set { _BriefProperty = value; }
        }
        public virtual P<string> ExploreNameProperty
        {
            get { return _ExploreNameProperty; }
            set { _ExploreNameProperty = value; }
        }
        public virtual P<string> NullNameProperty
        {
            get { return _NullNameProperty; }
            set { _NullNameProperty = value; }
        }
        public virtual P<bool> IsObtainProperty
        {
            get { return _IsObtainProperty; }
            set { _IsObtainProperty = value; }
        }
        public virtual P<string> NullBriefProperty
        {
            get { return _NullBriefProperty; }
            set { _NullBriefProperty = value; }
        }
        public virtual P<int> ExploreIdProperty
        {
            get { return _ExploreIdProperty; }
            set { _ExploreIdProperty = value; }
        }
        public virtual P<string> FigurePicturesProperty
        {
            get { return _FigurePicturesProperty; }
            set { _FigurePicturesProperty = value; }
        }
        public virtual P<string> IntroduceProperty
        {
            get { return _IntroduceProperty; }
            set { _IntroduceProperty = value; }
        }
        public virtual P<int> FigureTypeProperty
        {
            get { return _FigureTypeProperty; }
            set { _FigureTypeProperty = value; }
        }



        
        /// <summary>
        /// Reads and writes through the virtual ShareImageProperty accessor, so it throws
        /// NullReferenceException before Bind has run or if the wrapper was set to null. Every
        /// plain property below follows the same pattern.
        /// </summary>
        public virtual string ShareImage
        {
            get { return ShareImageProperty.Value; }
            set { ShareImageProperty.Value = value; }
        }
        public virtual string FigureLabel
        {
            get { return FigureLabelProperty.Value; }
            set { FigureLabelProperty.Value = value; }
        }
        public virtual string IntroOrigin
        {
            get { return IntroOriginProperty.Value; }
            set { IntroOriginProperty.Value = value; }
        }
        public virtual string Audio
        {
            get { return AudioProperty.Value; }
            set { AudioProperty.Value = value; }
        }
        public virtual string Images
        {
            get { return ImagesProperty.Value; }
            set { ImagesProperty.Value = value; }
        }
        public virtual string Name
        {
            get { return NameProperty.Value; }
            set { NameProperty.Value = value; }
        }
        public virtual string InfoName
        {
            get { return InfoNameProperty.Value; }
            set { InfoNameProperty.Value = value; }
        }
        public virtual int FigureId
        {
            get { return FigureIdProperty.Value; }
            set { FigureIdProperty.Value = value; }
        }
        public virtual string Brief
        {
            get { return BriefProperty.Value; }
            set { BriefProperty.Value = value; }
        }
        public virtual string ExploreName
        {
            get { return ExploreNameProperty.Value; }
            set { ExploreNameProperty.Value = value; }
        }
        public virtual string NullName
        {
            get { return NullNameProperty.Value; }
            set { NullNameProperty.Value = value; }
        }
        public virtual bool IsObtain
        {
            get { return IsObtainProperty.Value; }
            set { IsObtainProperty.Value = value; }
        }
        public virtual string NullBrief
        {
            get { return NullBriefProperty.Value; }
            set { NullBriefProperty.Value = value; }
        }
        public virtual int ExploreId
        {
            get { return ExploreIdProperty.Value; }
            set { ExploreIdProperty.Value = value; }
        }
        public virtual string FigurePictures
        {
            get { return FigurePicturesProperty.Value; }
            set { FigurePicturesProperty.Value = value; }
        }
        public virtual string Introduce
        {
            get { return IntroduceProperty.Value; }
            set { IntroduceProperty.Value = value; }
        }
        public virtual int FigureType
        {
            get { return FigureTypeProperty.Value; }
            set { FigureTypeProperty.Value = value; }
        }
        

        /// <summary>
        /// Unlike the P&lt;T&gt; fields, Bind assigns this through the virtual setter, so a
        /// subclass override of the setter sees that assignment.
        /// </summary>
        public virtual Signal<RefreshFigureDetailCommand> RefreshFigureDetail
        {
            get { return _RefreshFigureDetail; }
            set { _RefreshFigureDetail = value; }
        }



		/// <summary>
		/// Calls base.Bind first, then creates the signal and one P&lt;T&gt; per property, each
		/// named by the same string that Read and Write use as its key. Calling it again replaces
		/// every wrapper with a fresh object, and holders of the old ones no longer share state
		/// with these properties.
		/// </summary>
		public override void Bind() {
			base.Bind();
			RefreshFigureDetail = new Signal<RefreshFigureDetailCommand>(this);
			
			// Wrappers go straight into the private fields, bypassing the virtual setters, so
			// FillProperties registers these objects unless a setter later replaces them.
			_ShareImageProperty = new P<string>(this, "ShareImage");
			_FigureLabelProperty = new P<string>(this, "FigureLabel");
			_IntroOriginProperty = new P<string>(this, "IntroOrigin");
			_AudioProperty = new P<string>(this, "Audio");
			_ImagesProperty = new P<string>(this, "Images");
			_NameProperty = new P<string>(this, "Name");
			_InfoNameProperty = new P<string>(this, "InfoName");
			_FigureIdProperty = new P<int>(this, "FigureId");
			_BriefProperty = new P<string>(this, "Brief");
			_ExploreNameProperty = new P<string>(this, "ExploreName");
			_NullNameProperty = new P<string>(this, "NullName");
			_IsObtainProperty = new P<bool>(this, "IsObtain");
			_NullBriefProperty = new P<string>(this, "NullBrief");
			_ExploreIdProperty = new P<int>(this, "ExploreId");
			_FigurePicturesProperty = new P<string>(this, "FigurePictures");
			_IntroduceProperty = new P<string>(this, "Introduce");
			_FigureTypeProperty = new P<int>(this, "FigureType");
		}
        
        /// <summary>
        /// Wraps the int in a RefreshFigureDetailCommand and pushes it through the signal; an
        /// argument of 5 emits a command whose Argument is 5. Needs Bind first, since the signal is
        /// null before it.
        /// </summary>
        public virtual void ExecuteRefreshFigureDetail(int argument) {
            RefreshFigureDetail.OnNext(new RefreshFigureDetailCommand {  Argument = argument} );
        }

		/// <summary>
		/// Restores each value that Write stored, looking it up by the same key; a stream written
		/// with FigureId 7 and IsObtain true gives back 7 and true. Each assignment goes through a
		/// plain property and so through a P&lt;T&gt; wrapper, which means Bind must have run
		/// before Read.
		/// </summary>
		public override void Read(ISerializerStream stream) {
			// Base state is read before this class's values, mirroring Write, which writes base
			// state first.
			base.Read(stream);
			ShareImage = stream.DeserializeString("ShareImage");
			FigureLabel = stream.DeserializeString("FigureLabel");
			IntroOrigin = stream.DeserializeString("IntroOrigin");
			Audio = stream.DeserializeString("Audio");
			Images = stream.DeserializeString("Images");
			Name = stream.DeserializeString("Name");
			InfoName = stream.DeserializeString("InfoName");
			FigureId = stream.DeserializeInt("FigureId");
			Brief = stream.DeserializeString("Brief");
			ExploreName = stream.DeserializeString("ExploreName");
			NullName = stream.DeserializeString("NullName");
			IsObtain = stream.DeserializeBool("IsObtain");
			NullBrief = stream.DeserializeString("NullBrief");
			ExploreId = stream.DeserializeInt("ExploreId");
			FigurePictures = stream.DeserializeString("FigurePictures");
			Introduce = stream.DeserializeString("Introduce");
			FigureType = stream.DeserializeInt("FigureType");
		}

		/// <summary>
		/// Writes all seventeen values under string keys, in the same order Read reads them. Any
		/// key changed here must be changed in Read and Bind as well, or the value will not
		/// round-trip under its name.
		/// </summary>
		public override void Write(ISerializerStream stream) {
			base.Write(stream);
			stream.SerializeString("ShareImage",  ShareImage);
			stream.SerializeString("FigureLabel",  FigureLabel);
			stream.SerializeString("IntroOrigin",  IntroOrigin);
			stream.SerializeString("Audio",  Audio);
			stream.SerializeString("Images",  Images);
			stream.SerializeString("Name",  Name);
			stream.SerializeString("InfoName",  InfoName);
			stream.SerializeInt("FigureId",  FigureId);
			stream.SerializeString("Brief",  Brief);
			stream.SerializeString("ExploreName",  ExploreName);
			stream.SerializeString("NullName",  NullName);
			stream.SerializeBool("IsObtain",  IsObtain);
			stream.SerializeString("NullBrief",  NullBrief);
			stream.SerializeInt("ExploreId",  ExploreId);
			stream.SerializeString("FigurePictures",  FigurePictures);
			stream.SerializeString("Introduce",  Introduce);
			stream.SerializeInt("FigureType",  FigureType);
		}
        /// <summary>
        /// Registers the refresh signal under the name RefreshFigureDetail with parameter type int,
        /// matching the int that ExecuteRefreshFigureDetail takes.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("RefreshFigureDetail", RefreshFigureDetail) {ParameterType = typeof (int)});
        }
        /// <summary>
        /// Adds one entry per private wrapper field, all seventeen with the same four false flags,
        /// after whatever the base class adds. It reads the fields, not the virtual accessors. A
        /// subclass that overrides an accessor to return another wrapper would therefore leave this
        /// list pointing at the field's object.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_ShareImageProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_FigureLabelProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IntroOriginProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_AudioProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ImagesProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_InfoNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_FigureIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_BriefProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ExploreNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_NullNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsObtainProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_NullBriefProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ExploreIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_FigurePicturesProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IntroduceProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_FigureTypeProperty, false, false, false, false));
        }
    }
}
