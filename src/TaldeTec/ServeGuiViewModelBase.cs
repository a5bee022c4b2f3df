/*
 * State of the serve screen: a weather text, the ServeItem collection that ServeGuiController
 * fills, and the GetAllServes command signal. Bind creates all three, so they exist only after
 * binding, and the controller then attaches its handler to the signal. Read and Write carry the
 * weather text and, for deep streams, the serve items.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Attributes;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using UniRx;

    public class ServeGuiViewModelBase : ViewModel
    {
	    
	    private P<string> _weatherProperty;
	    private ModelCollection<ServeItemViewModel> _ServeItem;

		private Signal<GetAllServesCommand> _GetAllServes;
        [InspectorField("weather"), Input]
	    public virtual P<string> weatherProperty
	    {
	        get { return _weatherProperty; }
	        set { _weatherProperty = value; }
	    }
        [InspectorField("weather")]
        public virtual string weather
        {
            get { return weatherProperty.Value; }
            set { weatherProperty.Value = value; }
        }
		public virtual ModelCollection<ServeItemViewModel> ServeItem
		{
			get { return _ServeItem; }
			set { _ServeItem = value; }
		}
        public virtual Signal<GetAllServesCommand> GetAllServes
        {
            get
            {
                return _GetAllServes;
            }
            set
            {
                _GetAllServes = value;
            }
        }
		public ServeGuiViewModelBase(IEventAggregator aggregator) : 
				base(aggregator) {
		}
		public override void Bind()
		{
		    base.Bind();
            
            // Each Bind replaces the signal object, so a handler attached by
            // ServeGuiControllerBase.InitializeServeGui must be set after this runs.
            GetAllServes = new Signal<GetAllServesCommand>(this);
		    _weatherProperty = new P<string>(this, "weather");
			_ServeItem = new ModelCollection<ServeItemViewModel>(this, "ServeItem");

		}
		public virtual void ExecuteGetAllServes()
		{
		  
		    // The command is sent without a Sender; ServeObjBase's overloads set one.
		    GetAllServes.OnNext(new GetAllServesCommand());
			
		}

		
		public override void Read(ISerializerStream stream)
		{
		    base.Read(stream);
            weather = stream.DeserializeString("weather");
			if (stream.DeepSerialize) {
				// Clearing first makes a deep read replace the items instead of appending.
				ServeItem.Clear();
				ServeItem.AddRange(stream.DeserializeObjectArray<ServeItemViewModel>("ServeItem"));
			}
		}
		
		
		public override void Write(ISerializerStream stream)
		{
		    base.Write(stream);
            stream.SerializeString("weather", weather);

			if (stream.DeepSerialize) {
				stream.SerializeArray<ServeItemViewModel>("ServeItem", ServeItem);
			}
		}

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Registers the signal under the name GetAllServes; ParameterType void marks it as
            // taking no argument.
            list.Add(new ViewModelCommandInfo("GetAllServes", GetAllServes) { ParameterType = typeof(void) });
        }

		protected override void FillProperties(List<ViewModelPropertyInfo> list)
		{
		    base.FillProperties(list);
		    list.Add(new ViewModelPropertyInfo(_weatherProperty, false, false, false, false));
			// ServeItem gets the same flags as Searchs in the search model, as both hold view
			// models.
			list.Add(new ViewModelPropertyInfo(_ServeItem, true, true, false, false));
		}
		
	}
}
