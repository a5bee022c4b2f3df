/*
 * Binds an ActivityViewModel to a view. InitializeViewModel seeds the model's index from the
 * Inspector field, and Bind connects four GameObjects to the Reward, Task, Invite and Share
 * commands and the index property to the indexChanged hook, each link skipped when its _Bind flag
 * is off. Five component properties fetch their component lazily from the same GameObject and
 * cache it in a serialized field. The Execute methods let code raise any of the four commands with
 * the view model as Sender.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
namespace TaldeTec
{
    public partial class ActivityViewBase : ViewBase
    {
        /// <summary>
        /// Serialized so a component assigned in the Inspector is used; otherwise the matching
        /// getter below fills it on first access.
        /// </summary>
        [SerializeField]
        private ActivityViews _ActivityViews;
        [SerializeField]
        private Activity_OnlineReward _Activity_OnlineReward;
        [SerializeField]
        private Activity_Invite _Activity_Invite;
        [SerializeField]
        private Activity_Share _Activity_Share;
        [SerializeField]
        private Activity_CommonTask _Activity_CommonTask;
        /// <summary>
        /// Start value copied into the model's index in InitializeViewModel.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public int _index;
        /// <summary>
        /// Object whose clicks become RewardCommands when _BindReward is set; the Task, Invite and
        /// Share targets below follow the same pattern.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        [FormerlySerializedAs("_Rewardtarget")]
        [UFGroup("Reward")]
        protected GameObject _RewardTarget;
        [UFToggleGroup("Reward")]
        [SerializeField]
        [HideInInspector]
        public bool _BindReward = true;
        [HideInInspector]
        [SerializeField]
        [FormerlySerializedAs("_Tasktarget")]
        [UFGroup("Task")]
        protected GameObject _TaskTarget;
        [SerializeField]
        [HideInInspector]
        [UFToggleGroup("Task")]
        public bool _BindTask = true;
        [SerializeField]
        [FormerlySerializedAs("_Invitetarget")]
        [HideInInspector]
        [UFGroup("Invite")]
        protected GameObject _InviteTarget;
        [UFToggleGroup("Invite")]
        [HideInInspector]
        [SerializeField]
        public bool _BindInvite = true;
        [HideInInspector]
        [SerializeField]
        [FormerlySerializedAs("_Sharetarget")]
        [UFGroup("Share")]
        protected GameObject _ShareTarget;
        [SerializeField]
        [HideInInspector]
        [UFToggleGroup("Share")]
        public bool _BindShare = true;
        /// <summary>
        /// Handed to BindProperty as its only-when-changed switch for the index binding.
        /// </summary>
        [FormerlySerializedAs("_indexonlyWhenChanged")]
        [SerializeField]
        [UFGroup("index")]
        [HideInInspector]
        protected bool _indexOnlyWhenChanged;
        [UFToggleGroup("index")]
        [SerializeField]
        [HideInInspector]
        public bool _Bindindex = true;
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
                return typeof(ActivityViewModel);
            }
        }
        /// <summary>
        /// Casts the bound view model on each access; null when none is bound, InvalidCastException
        /// if another type is bound.
        /// </summary>
        public ActivityViewModel Activity
        {
            get { return (ActivityViewModel)ViewModelObject; }
        }
        /// <summary>
        /// This property returns the ActivityViews for the view.
        /// </summary>
        public virtual ActivityViews ActivityViews
        {
            // The cached field wins; otherwise EnsureComponent on this GameObject supplies the
            // component and it is stored for later calls. The next three getters work the same
            // way.
            get { return _ActivityViews ?? (_ActivityViews = ViewBindings.EnsureComponent<ActivityViews>(gameObject)); }
        }
        /// <summary>
        /// This property returns the Activity_OnlineReward for the view.
        /// </summary>
        public virtual Activity_OnlineReward Activity_OnlineReward
        {
            get { return _Activity_OnlineReward ?? (_Activity_OnlineReward = ViewBindings.EnsureComponent<Activity_OnlineReward>(gameObject)); }
        }
        /// <summary>
        /// This property returns the Activity_Invite for the view.
        /// </summary>
        public virtual Activity_Invite Activity_Invite
        {
            get { return _Activity_Invite ?? (_Activity_Invite = ViewBindings.EnsureComponent<Activity_Invite>(gameObject)); }
        }
        /// <summary>
        /// This property returns the Activity_Share for the view.
        /// </summary>
        public virtual Activity_Share Activity_Share
        {
            get { return _Activity_Share ?? (_Activity_Share = ViewBindings.EnsureComponent<Activity_Share>(gameObject)); }
        }
        /// <summary>
        /// This property returns the Activity_CommonTask for the view.
        /// </summary>
        public virtual Activity_CommonTask Activity_CommonTask
        {
            get { return _Activity_CommonTask ?? (_Activity_CommonTask = ViewBindings.EnsureComponent<Activity_CommonTask>(gameObject)); }
        }

    

        /// <summary>
        /// Called when View is initialized.  This occurs after the view model is initialized.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            // Overwrites whatever index the model already held with the serialized value.
            base.InitializeViewModel(model);
            ((ActivityViewModel)model).index = _index;
        }

        public override void Bind()
        {
            base.Bind();
           if (_BindReward)
           {
               // The four command bindings are independent; switching one flag off leaves the
               // others in place.
               MyUguiExtensions.BindGameObjectToCommand<RewardCommand>(this, _RewardTarget,Activity.Reward);
           }
           if (_BindTask)
           {
               MyUguiExtensions.BindGameObjectToCommand<TaskCommand>(this, _TaskTarget,Activity.Task);
           }
           if (_BindInvite)
           {
               MyUguiExtensions.BindGameObjectToCommand<InviteCommand>(this, _InviteTarget,Activity.Invite);
           }
           if (_BindShare)
           {
               MyUguiExtensions.BindGameObjectToCommand<ShareCommand>(this, _ShareTarget,Activity.Share);
           }
           if (_Bindindex)
           {
               // indexChanged receives index updates; _indexOnlyWhenChanged is handed to
               // BindProperty to decide whether unchanged values are reported.
               this.BindProperty(Activity.indexProperty,indexChanged,_indexOnlyWhenChanged);
           }
        }
        /// <summary>
        /// Empty hook for subclasses that react to index changes.
        /// </summary>
        public virtual  void indexChanged(int arg1)
        {
        }
        public virtual  void ExecuteReward()
        {
             // A new command is built per call with the view model as Sender, then pushed onto the
             // Reward stream for its subscribers; the other three parameterless methods do the
             // same for their commands.
             Activity.Reward.OnNext(new RewardCommand() { Sender = Activity });
        }
        public virtual  void ExecuteInvite()
        {
             Activity.Invite.OnNext(new InviteCommand() { Sender = Activity });
        }
        public virtual  void ExecuteTask()
        {
             Activity.Task.OnNext(new TaskCommand() { Sender = Activity });
        }
        public virtual  void ExecuteShare()
        {
             Activity.Share.OnNext(new ShareCommand() { Sender = Activity });
        }
        public virtual  void ExecuteReward(RewardCommand command)
        {
             // The overloads taking a command keep its other data but replace Sender with this
             // view's model before publishing.
             command.Sender = Activity;
             Activity.Reward.OnNext(command);
        }
        public virtual  void ExecuteInvite(InviteCommand command)
        {
             command.Sender = Activity;
             Activity.Invite.OnNext(command);
        }
        public virtual  void ExecuteTask(TaskCommand command)
        {
             command.Sender = Activity;
             Activity.Task.OnNext(command);
        }
        public virtual  void ExecuteShare(ShareCommand command)
        {
             command.Sender = Activity;
             Activity.Share.OnNext(command);
        }

    }
}
