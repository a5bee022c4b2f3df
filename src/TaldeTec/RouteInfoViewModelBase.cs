/*
 * View model with one bindable string, RouteName, and a Refresh signal of RefreshCommand objects.
 * Bind creates both and must run before they are read, written or listed. Only RouteName is
 * serialized. FillCommands reports the signal as taking no parameter, matching ExecuteRefresh,
 * which sends a command without an argument.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;
    using System.Collections.Generic;
    
    
    public class RouteInfoViewModelBase : ViewModel
    {
        
        private uFrame.MVVM.ViewModels.P<string> _RouteNameProperty;
        
        /// <summary>
        /// Null until Bind, and ExecuteRefresh dereferences it.
        /// </summary>
        private Signal<TaldeTec.RefreshCommand> _Refresh;
        
        public RouteInfoViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> RouteNameProperty
        {
            get
            {
                return _RouteNameProperty;
            }
            set
            {
                _RouteNameProperty = value;
            }
        }
        
        public virtual string RouteName
        {
            get
            {
                return this.RouteNameProperty.Value;
            }
            set
            {
                this.RouteNameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Data signal used to trigger commands
        /// </summary>
        public virtual Signal<TaldeTec.RefreshCommand> Refresh
        {
            get
            {
                return _Refresh;
            }
            set
            {
                _Refresh = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            this.Refresh = new Signal<TaldeTec.RefreshCommand>(this);
            this._RouteNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "RouteName");
        }
        
        /// <summary>
        /// The command's Argument stays at its default of 0, and Sender is not set here.
        /// </summary>
        public virtual void ExecuteRefresh()
        {
            this.Refresh.OnNext(new RefreshCommand() 
                        {
                        });
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            // Read back under the same "RouteName" key that Write uses.
            this.RouteName = stream.DeserializeString("RouteName");
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("RouteName", this.RouteName);
        }
        
        protected override void FillCommands(List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // typeof(void) marks Refresh as taking no parameter, even though RefreshCommand still
            // carries an Argument field.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("Refresh", this.Refresh) 
                        {
                            ParameterType = typeof(void),
                        });
        }
        
        protected override void FillProperties(List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_RouteNameProperty, false, false, false, false));
        }
    }
}
