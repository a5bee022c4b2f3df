/*
 * View model that exposes one integer PlaceId, stored in the PlaceIdProperty object that Bind
 * creates. The plain PlaceId accessor reads and writes that object's Value. Read and Write carry
 * the number through a serializer stream under the key "PlaceId", and FillProperties lists the
 * property for the framework. No commands are added beyond those of the base.
 */
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;
using System.Collections.Generic;
using TaldeTec;
namespace TaldeTec {
    public class ClickPlaceViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        private uFrame.MVVM.ViewModels.P<int> _PlaceIdProperty;
        
        public ClickPlaceViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> PlaceIdProperty {
            get {
                return this._PlaceIdProperty;
            }
            set {
                this._PlaceIdProperty = value;
            }
        }
        
        /// <summary>
        /// The backing field starts as null, so this accessor can only be used after Bind or the
        /// PlaceIdProperty setter has supplied an object.
        /// </summary>
        public virtual int PlaceId {
            get {
                return this.PlaceIdProperty.Value;
            }
            set {
                this.PlaceIdProperty.Value = value;
            }
        }
        
        /// <summary>
        /// The base binding runs first. A new PlaceIdProperty then replaces any object that was set
        /// earlier through the setter.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this._PlaceIdProperty = new uFrame.MVVM.ViewModels.P<int>(((uFrame.MVVM.ViewModels.ViewModel)(this)), "PlaceId");
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Read(stream);
            // This goes through the PlaceId setter, so Bind must already have run before the
            // stream is read.
            this.PlaceId = stream.DeserializeInt("PlaceId");
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeInt("PlaceId", this.PlaceId);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // The field is passed directly, so FillProperties must run after Bind or it lists a
            // null property.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._PlaceIdProperty, false, false, false, false));
        }
    }
}
