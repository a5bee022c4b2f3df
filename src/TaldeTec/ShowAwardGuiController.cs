/*
 * Remembers the item id from the latest SetShowAwardEvent and runs GetData when a show award view
 * model is initialized; GetData reads that id only when it is given a view model.
 */
using System;
using UnityEngine;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.Json;
using uFrame.IOC;
using TaldeTec;

namespace TaldeTec {
    public class ShowAwardGuiController : ShowAwardGuiControllerBase 
    {
        /// <summary>
        /// Holds the last id received; an event published after initialization is not seen by that
        /// initialization's GetData call.
        /// </summary>
        private int itemId;

        public override void Setup()
        {
            base.Setup();
            this.OnEvent<SetShowAwardEvent>().Subscribe(SetId);
        }

        private void SetId(SetShowAwardEvent evt)
        {
            itemId = evt.ItemId;
        }

        public override void InitializeShowAwardGui(ShowAwardGuiViewModel viewModel)
        {
            base.InitializeShowAwardGui(viewModel);
            GetData(viewModel);
        }

        public override void GetData(ShowAwardGuiViewModel viewModel)
        {
            base.GetData(viewModel);

            if (viewModel != null)
            {
                var id = itemId;
            }
        }
    }
}
