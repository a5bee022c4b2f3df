/*
 * Unity view base for a treasure box. When a view model is initialized, it copies the box id set
 * on the view into that view model, and it turns open clicks into OpenBoxCommand signals. The
 * ExploreTreasureBox property casts the bound view model, so both Execute methods need an
 * ExploreTreasureBoxViewModel to be bound.
 */
using System;
using UnityEngine;
using uFrame;
using uFrame.MVVM;
using uFrame.Kernel;
using UnityEngine.EventSystems;

using uFrame.MVVM.Views;
using uFrame.MVVM.Services;
using uFrame.Attributes;

namespace TaldeTec
{
    public class ExploreTreasureBoxViewBase : uFrame.MVVM.Views.ViewBase
    {

        /// <summary>
        /// 宝箱ID
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public int _BoxId;

        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }

        public override Type ViewModelType
        {
            get
            {
                return typeof(ExploreTreasureBoxViewModel);
            }
        }

        /// <summary>
        /// This property allow you to easily reference the bound view-model type.
        /// </summary>
        public ExploreTreasureBoxViewModel ExploreTreasureBox
        {
            get
            {
                return (ExploreTreasureBoxViewModel)this.ViewModelObject;
            }
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            ExploreTreasureBoxViewModel viewModel = ((ExploreTreasureBoxViewModel)(model));
            // The view's serialized value replaces whatever BoxId the view model held, so the id
            // comes from the view.
            viewModel.BoxId = this._BoxId;
        }

        public override void Bind()
        {
            base.Bind();
        }

        /// <summary>
        /// 点击打开
        /// </summary>
        public virtual void ExecuteOpenBox()
        {
            // Sender is set to the bound view model so that the controller's handler can cast it
            // back and reach the view model.
            this.ExploreTreasureBox.OpenBox.OnNext(new OpenBoxCommand
                                                   {
                                                        Sender = ExploreTreasureBox,
                                                   });
        }

        /// <summary>
        /// 点击打开
        /// </summary>
        public virtual void ExecuteOpenBox(OpenBoxCommand command)
        {
            // The caller's command is changed in place: any Sender it already carried is replaced
            // by the bound view model.
            command.Sender = ExploreTreasureBox;
            this.ExploreTreasureBox.OpenBox.OnNext(command);
        }
    }
}
