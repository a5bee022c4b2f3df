/*
 * Defines the base view for a MineAwardViewModel. A hidden serialized IsRefreshView value seeds
 * the view model, and Bind can route that property to the empty IsRefreshViewChanged hook. Two
 * helper overloads send GetAwards commands to the view model by calling GetAwards.OnNext, one
 * passing a caller-built command and one building the command from a bool.
 */
using UnityEngine.Serialization;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.Events;
using System;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using uFrame.MVVM.Attributes;
using ReadOnlyAttribute = uFrame.MVVM.Attributes.ReadOnlyAttribute;


namespace TaldeTec {
    public class MineAwardViewBase : uFrame.MVVM.Views.ViewBase {
        
        /// <summary>
        /// Inspector copy of IsRefreshView; InitializeViewModel writes it into the view model after
        /// base initialization, replacing the view model's earlier value.
        /// </summary>
        [SerializeField()]
        [HideInInspector()]
        [UFGroup("View Model Properties")]
        public bool _IsRefreshView;

        [SerializeField()]
        [FormerlySerializedAs("_IsRefreshViewonlyWhenChanged")]
        [HideInInspector()]
        [UFGroup("IsRefreshView")]
        protected bool _IsRefreshViewOnlyWhenChanged;

        /// <summary>
        /// When false, Bind leaves IsRefreshView unbound and IsRefreshViewChanged is never wired.
        /// </summary>
        [HideInInspector()]
        [UFToggleGroup("IsRefreshView")]
        public bool _BindIsRefreshView = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(MineAwardViewModel);
            }
        }
        
        public MineAwardViewModel MineAward {
            get {
                return ((MineAwardViewModel)(ViewModelObject));
            }
        }
        
        /// <summary>
        /// 初始化ViewModel。通过ViewModelObject(ViewModel)或者Model可以访问Model和VieWModel对象。
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            MineAwardViewModel viewModel = ((MineAwardViewModel)(model));
            viewModel.IsRefreshView = this._IsRefreshView;
        }
        
        /// <summary>
        /// 将ViewModel绑定到视图。在此重写请添加 base.Bind()，并且远离[绑定调用处理器。]
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (this._BindIsRefreshView) {
                this.BindProperty(this.MineAward.IsRefreshViewProperty, this.IsRefreshViewChanged, this._IsRefreshViewOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Empty hook handed to BindProperty; a subclass overrides it to react to IsRefreshView.
        /// </summary>
        public virtual void IsRefreshViewChanged(bool arg1) {
        }
        
        /// <summary>
        /// 执行命令的帮助方法.
        /// </summary>
        public virtual void ExecuteGetAwards(GetAwardsCommand command) {
            // Sender is overwritten with this view's MineAward before sending, so any Sender the
            // caller set is discarded.
            command.Sender = this.MineAward;
            this.MineAward.GetAwards.OnNext(command);
        }
        
        /// <summary>
        /// 执行命令的帮助方法.
        /// </summary>
        public virtual void ExecuteGetAwards(bool arg) {
            // Builds a fresh command with this view model as Sender and arg as Argument; for
            // example, ExecuteGetAwards(true) sends a command whose Argument is true.
            this.MineAward.GetAwards.OnNext(new GetAwardsCommand() {
                Sender = this.MineAward, Argument = arg});
        }
    }
}
