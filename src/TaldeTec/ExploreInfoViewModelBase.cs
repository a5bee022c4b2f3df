/*
 * View model with one bindable string, ExploreName, and a Refresh signal that carries
 * RefreshCommand objects with an integer argument. Bind creates both and must come before any
 * read, write or listing of them. Only ExploreName is serialized. The signal is reported through
 * FillCommands with an int parameter type, matching RefreshCommand.Argument.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;
    using System.Collections.Generic;
    
    
    public class ExploreInfoViewModelBase : ViewModel
    {
        
        private uFrame.MVVM.ViewModels.P<string> _ExploreNameProperty;
        
        /// <summary>
        /// Signal that views and ExecuteRefresh push commands into. It is null until Bind, and
        /// ExecuteRefresh dereferences it.
        /// </summary>
        private Signal<TaldeTec.RefreshCommand> _Refresh;
        
        public ExploreInfoViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> ExploreNameProperty
        {
            get
            {
                return _ExploreNameProperty;
            }
            set
            {
                _ExploreNameProperty = value;
            }
        }
        
        public virtual string ExploreName
        {
            get
            {
                return this.ExploreNameProperty.Value;
            }
            set
            {
                this.ExploreNameProperty.Value = value;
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
            this._ExploreNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "ExploreName");
        }
        
        /// <summary>
        /// Sends a command with only Argument set. It does not set Sender, unlike
        /// ExploreInfoViewBase.ExecuteRefresh, which fills in the sender.
        /// </summary>
        public virtual void ExecuteRefresh(int argument)
        {
            this.Refresh.OnNext(new RefreshCommand() 
                        {
                            Argument = argument,
                        });
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            // Uses the same "ExploreName" key that Write stores under.
            this.ExploreName = stream.DeserializeString("ExploreName");
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("ExploreName", this.ExploreName);
        }
        
        protected override void FillCommands(List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType int describes the value carried in RefreshCommand.Argument.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("Refresh", this.Refresh) 
                        {
                            ParameterType = typeof(int),
                        });
        }
        
        protected override void FillProperties(List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ExploreNameProperty, false, false, false, false));
        }
    }
}
