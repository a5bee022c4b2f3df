/*
 * View model state for the user center: three string counts, each held in a P<string>, and three
 * command signals that request them. Bind must run first, because it creates all six objects and
 * the string accessors dereference the P<string> fields. Read and Write move the three strings
 * through a serializer stream under keys equal to the property names. FillCommands and
 * FillProperties list the signals and P<string> fields under those same names.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using System.Collections.Generic;

namespace TaldeTec
{
    public class UserCenterMainViewModelBase : ViewModel
    {
		private P<string> _UserSignetCountProperty;
		private P<string> _PlaceCountProperty;
		private P<string> _RouteCountProperty;
		private Signal<GetPlaceCountCommand> _GetPlaceCount;
		private Signal<GetRouteCountCommand> _GetRouteCount;
		private Signal<GetUserSignetCountCommand> _GetUserSignetCount;

        public UserCenterMainViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }	
		public virtual P<string> UserSignetCountProperty
		{
			get { return _UserSignetCountProperty; }
			set { _UserSignetCountProperty = value; }
		}
		
		public virtual P<string> PlaceCountProperty
		{
			get { return _PlaceCountProperty; }
			set { _PlaceCountProperty = value; }
		}
		
		public virtual P<string> RouteCountProperty
		{
			get { return _RouteCountProperty; }
			set { _RouteCountProperty = value; }
		}

        /// <summary>
        /// Reads and writes through UserSignetCountProperty, so it throws NullReferenceException
        /// until Bind has created that object; PlaceCount and RouteCount behave the same way.
        /// </summary>
        public virtual string UserSignetCount
        {
            get
            {
                return UserSignetCountProperty.Value;
            }
            set
            {
                UserSignetCountProperty.Value = value;
            }
        }
        
        public virtual string PlaceCount
        {
            get
            {
                return PlaceCountProperty.Value;
            }
            set
            {
                PlaceCountProperty.Value = value;
            }
        }
        
        public virtual string RouteCount
        {
            get
            {
                return RouteCountProperty.Value;
            }
            set
            {
                RouteCountProperty.Value = value;
            }
        }
		public virtual Signal<GetPlaceCountCommand> GetPlaceCount
		{
			get { return _GetPlaceCount; }
			set { _GetPlaceCount = value; }
		}
		
		public virtual Signal<GetRouteCountCommand> GetRouteCount
		{
			get { return _GetRouteCount; }
			set { _GetRouteCount = value; }
		}
		
		public virtual Signal<GetUserSignetCountCommand> GetUserSignetCount
		{
			get { return _GetUserSignetCount; }
			set { _GetUserSignetCount = value; }
		}

        public override void Bind()
        {
            base.Bind();
            
            // The signals are stored through the virtual setters, so a subclass override of those
            // setters sees them; the three P<string> objects below go straight into the fields and
            // bypass any override of their setters.
            GetPlaceCount = new Signal<GetPlaceCountCommand>(this) ;
            
            GetRouteCount = new Signal<GetRouteCountCommand>(this) ;
            
            GetUserSignetCount = new Signal<GetUserSignetCountCommand>(this) ;
            
            // These name strings are the same text used as serialization keys in Read and Write.
            _UserSignetCountProperty = new P<string>(this, "UserSignetCount");
            _PlaceCountProperty = new P<string>(this, "PlaceCount");
            _RouteCountProperty = new P<string>(this, "RouteCount");
        }   
            
        /// <summary>
        /// These methods publish a new command with no Sender set, unlike the view's versions,
        /// which set one.
        /// </summary>
        public virtual void ExecuteGetPlaceCount()
        {
            this.GetPlaceCount.OnNext(new GetPlaceCountCommand());
        }
    
        public virtual void ExecuteGetRouteCount()
        {
            this.GetRouteCount.OnNext(new GetRouteCountCommand());
        }
    
        public virtual void ExecuteGetUserSignetCount()
        {
            this.GetUserSignetCount.OnNext(new GetUserSignetCountCommand());
        }
        
        /// <summary>
        /// Used to handle serialization
        /// </summary>
        /// <param name="stream">The serializer stream.</param>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
           
            // The keys must match those used in Write; the values are assigned through the
            // property setters, so Bind must already have run.
            UserSignetCount = stream.DeserializeString("UserSignetCount");
            PlaceCount = stream.DeserializeString("PlaceCount");
            RouteCount = stream.DeserializeString("RouteCount");
        }

        /// <summary>
        /// Used to handle serialization
        /// </summary>
        /// <param name="stream">The serializer stream.</param>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            
            // Each count is written under its property name, and Read expects the same three keys.
            stream.SerializeString("UserSignetCount", UserSignetCount);
            stream.SerializeString("PlaceCount", PlaceCount);
            stream.SerializeString("RouteCount", RouteCount);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            
            // ParameterType typeof(void) marks each command as taking no argument; the signal
            // reference is read at call time, so it is null if Bind has not run yet.
            list.Add(new ViewModelCommandInfo("GetPlaceCount", this.GetPlaceCount) { ParameterType = typeof(void) });
            
            list.Add(new ViewModelCommandInfo("GetRouteCount", this.GetRouteCount) { ParameterType = typeof(void) });
            
            list.Add(new ViewModelCommandInfo("GetUserSignetCount", this.GetUserSignetCount) { ParameterType = typeof(void) });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Registers the fields themselves, so the list holds whichever P<string> objects exist
            // when this runs.
            list.Add(new ViewModelPropertyInfo(_UserSignetCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PlaceCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_RouteCountProperty, false, false, false, false));
       }
    }
}
