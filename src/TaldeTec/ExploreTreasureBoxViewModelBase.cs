/*
 * View model base that holds a box id and an OpenBox signal for one treasure box. Bind creates
 * both the signal and BoxIdProperty, so BoxId and OpenBox can be used only after Bind has run.
 * Read and Write persist the id under the key BoxId. FillCommands and FillProperties list the
 * signal and the property for the framework.
 */
using System.Collections.Generic;
using uFrame.MVVM;

namespace TaldeTec
{
    public class ExploreTreasureBoxViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {

        /// <summary>
        /// 宝箱ID
        /// </summary>
        private uFrame.MVVM.ViewModels.P<int> _BoxIdProperty;

        /// <summary>
        /// 点击打开
        /// </summary>
        private uFrame.MVVM.ViewModels.Signal<OpenBoxCommand> _OpenBox;

        public ExploreTreasureBoxViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        /// <summary>
        /// 宝箱ID
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<int> BoxIdProperty
        {
            get
            {
                return _BoxIdProperty;
            }
            set
            {
                _BoxIdProperty = value;
            }
        }

        /// <summary>
        /// 宝箱ID
        /// </summary>
        public virtual int BoxId
        {
            get
            {
                // Reads through BoxIdProperty, which stays null until Bind assigns it.
                return BoxIdProperty.Value;
            }
            set
            {
                BoxIdProperty.Value = value;
            }
        }

        /// <summary>
        /// 点击打开
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.Signal<OpenBoxCommand> OpenBox
        {
            get
            {
                return _OpenBox;
            }
            set
            {
                _OpenBox = value;
            }
        }

        public override void Bind()
        {
            base.Bind();
            // The signal and the property are both created here and not in the constructor, so
            // they exist only once Bind has run.
            OpenBox = new uFrame.MVVM.ViewModels.Signal<OpenBoxCommand>(this);
            _BoxIdProperty = new uFrame.MVVM.ViewModels.P<int>(
                                    this as uFrame.MVVM.ViewModels.ViewModel, "BoxId");
        }

        /// <summary>
        /// 点击打开
        /// </summary>
        public virtual void ExecuteOpenBox()
        {
            // The command is sent with no Sender, unlike the view's ExecuteOpenBox, which fills
            // Sender in; the controller's handler then casts null.
            OpenBox.OnNext(new OpenBoxCommand
                           {
                           });
        }

        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            // Goes through the BoxId setter, so Bind must have created the property before Read is
            // called.
            BoxId = stream.DeserializeInt("BoxId");
        }

        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            // Uses the same key as Read, so a value written here reads back unchanged.
            stream.SerializeInt("BoxId", BoxId);
        }

        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // OpenBox is registered under the name OpenBox, with no parameter type.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OpenBox", OpenBox)
                     {
                         ParameterType = typeof(void)
                     });
        }

        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_BoxIdProperty, false, false, false, false));
        }
    }
}
