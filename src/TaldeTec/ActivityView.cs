/*
 * Shows one activity panel at a time inside the ActivityViews container, chosen by a positive
 * index. UpdateView closes the current panel, opens the panel type that matches the index through
 * GuiManager, parents it under ActivityViews and keeps it as the current panel so the next call
 * can close it. openIndex remembers which indices have produced a panel at least once.
 */
using System;
using System.Collections.Generic;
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
using FensaBex.Common;

namespace TaldeTec {
    public class ActivityView : ActivityViewBase {
        
        private int curIndex = -1;

        /// <summary>
        /// Each index that has produced a panel, stored once; Contains is checked before adding so
        /// repeats are not recorded twice.
        /// </summary>
        private List<int> openIndex = new List<int>();
        
        /// <summary>
        /// Panel currently shown; UpdateView closes it before opening the next one.
        /// </summary>
        private BaseGui prevGui;

        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            // Bind to view model values here
        }
        
        public override void Bind() {
            // Use BindCommand, or BindProperty to bind to view model here.
            base.Bind();
        }
        
        public override void indexChanged(int arg1)
        {
            base.indexChanged(arg1);
        }

        /// <summary>
        /// Declared async void, so callers can't await it and the new panel appears only after
        /// OpenAsync completes.
        /// </summary>
        public async void UpdateView(int arg1)
        {
            // Zero and negative indices return at once and leave the current panel open.
            if (arg1 <= 0)
            {
                return;
            }
            // The old panel is closed before the await, so it is gone even when the new index maps
            // to no panel.
            if (prevGui != null)
            {
                prevGui.Close();
                prevGui = null;
            }
            BaseGui gui = null;
            // Only 1, 2 and 3 map to a panel type; any other positive value leaves gui null and
            // nothing further happens.
            switch (arg1)
            {
                case 1:
                    gui = await GuiManager.Instance.OpenAsync<ActivityInviteGui>();
                    break;
                case 2:
                    gui = await GuiManager.Instance.OpenAsync<ActivityShareGui>();
                    break;
                case 3:
                    gui = await GuiManager.Instance.OpenAsync<ActivityCommonTaskGui>();
                    break;
            }

            if (gui != null)
            {
                if (!openIndex.Contains(arg1))
                {
                    openIndex.Add(arg1);
                }
                // Passing false keeps the panel's local position, rotation and scale rather than
                // its world ones, so it lays out relative to the container; SetAsLastSibling then
                // moves it last so it draws above earlier siblings.
                gui.gameObject.transform.SetParent(ActivityViews.transform, false);
                gui.gameObject.transform.SetAsLastSibling();
                if (prevGui != null && prevGui != gui)
                {
                    prevGui.Close();
                }
                prevGui = gui;
            }
        }

        private void RefreshCompentView(int n)
        {
            
        }

    }
}
