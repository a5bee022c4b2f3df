/*
 * Generated base view model for route progress, declaring no properties, signals or commands.
 * Every override calls the ViewModel implementation unchanged, so binding, serialization and
 * command or property listing all come from ViewModel alone.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel.Serialization;
using uFrame.Kernel;

namespace TaldeTec
{
    /// <summary>
    /// ViewModel which uses serialization for its properties, signals, and commands.
    /// </summary>
    public class MainPageRouteProcessViewModelBase : ViewModel
    {
        public MainPageRouteProcessViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public override void Bind()
        {
            base.Bind();
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
        }

        /// <summary>
        /// Adds no entries, so the list holds only what ViewModel itself supplies.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
        }
    }
}
