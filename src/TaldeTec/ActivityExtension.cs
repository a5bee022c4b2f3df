// ReSharper disable All
using System.Linq;
using uFrame.IOC;
using uFrame.Kernel;
using TaldeTec;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.Attributes;
using UniRx;
using uFrame.Kernel.Serialization;
using UnityEngine.EventSystems;
namespace TaldeTec {
    // class added for event type: 'RefreshCommonTaskEvent'
    public class RefreshCommonTaskEventBase : uFrame.MVVM.IJSonSerializable {
        /// <summary>
        /// Builds an empty JSON class, because this event base declares no fields to write.
        /// </summary>
        public virtual string Serialize() {
            uFrame.Json.JSONClass jsonClass = new uFrame.Json.JSONClass();
            return jsonClass.ToString();
        }

        /// <summary>
        /// Reads nothing from the input; a subclass that adds fields must override both Serialize
        /// and Deserialize for them to round-trip.
        /// </summary>
        public virtual void Deserialize(string json) {
        }
    }

    // class added for event type: 'TriggerCommonTaskEvent'
    public class TriggerCommonTaskEventBase : uFrame.MVVM.IJSonSerializable {
        /// <summary>
        /// Works the same way as RefreshCommonTaskEventBase: with no fields declared here, the
        /// output is an empty JSON class whatever the subclass holds, unless the subclass overrides
        /// it.
        /// </summary>
        public virtual string Serialize() {
            uFrame.Json.JSONClass jsonClass = new uFrame.Json.JSONClass();
            return jsonClass.ToString();
        }

        /// <summary>
        /// Ignores the input, so a deserialized event keeps whatever field values its constructor
        /// gives it.
        /// </summary>
        public virtual void Deserialize(string json) {
        }
    }
    
    
    /// <summary>
    /// // class added for event type: 'RefreshCommonTaskEvent'
    /// </summary>
    public class RefreshCommonTaskEvent : RefreshCommonTaskEventBase {
    }

    /// <summary>
    /// // class added for event type: 'TriggerCommonTaskEvent'
    /// </summary>
    public class TriggerCommonTaskEvent : TriggerCommonTaskEventBase {
        
        /// <summary>
        /// The task carried by the trigger event; it is a plain public field set by whoever creates
        /// and publishes the event.
        /// </summary>
        public CommonTask CommonTask;
    }
    
    /// <summary>
    /// This is the loader for all systems and viewmodel manager with sencapulated controllers.
    /// </summary>
    public class ActivityLoaderBase : uFrame.Kernel.SystemLoader {
        
        /// <summary>
        /// Backing fields for the three controllers; each one is filled either through its property
        /// setter (by injection or by direct assignment) or lazily by the getter on first read.
        /// </summary>
        private CommonTaskController _CommonTaskController;
        
        private ActivityController _ActivityController;
        
        private ActivityCommonTaskController _ActivityCommonTaskController;

        /// <summary>
        /// The getter asks the container for a new controller only while nothing has been injected
        /// or assigned. The 'as' cast yields null if CreateInstance returns another type, and in
        /// that case the next read simply tries again.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual CommonTaskController CommonTaskController {
            get {
                if ((this._CommonTaskController == null)) {
                    this._CommonTaskController = (this.Container.CreateInstance(typeof(CommonTaskController), null) as CommonTaskController);
                }
                return this._CommonTaskController;
            }
            set {
                this._CommonTaskController = value;
            }
        }

        /// <summary>
        /// Same lazy pattern as CommonTaskController: an injected instance wins, otherwise one is
        /// created once and cached.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual ActivityController ActivityController {
            get {
                if ((this._ActivityController == null)) {
                    this._ActivityController = (this.Container.CreateInstance(typeof(ActivityController), null) as ActivityController);
                }
                return this._ActivityController;
            }
            set {
                this._ActivityController = value;
            }
        }

        /// <summary>
        /// Same lazy pattern as the other two controllers; setting null here makes the next read
        /// create a fresh instance.
        /// </summary>
        [uFrame.IOC.Inject()]
        public virtual ActivityCommonTaskController ActivityCommonTaskController {
            get {
                if ((this._ActivityCommonTaskController == null)) {
                    this._ActivityCommonTaskController = (this.Container.CreateInstance(typeof(ActivityCommonTaskController), null) as ActivityCommonTaskController);
                }
                return this._ActivityCommonTaskController;
            }
            set {
                this._ActivityCommonTaskController = value;
            }
        }
        
        /// <summary>
        /// For each view model, registers its ViewModelManager first and then its controller.
        /// Reading each controller property here triggers the lazy creation, so the registered
        /// instance is the one the property returns. Pairs are registered in the order CommonTask,
        /// Activity, ActivityCommonTask.
        /// </summary>
        public override void Load() {
            this.Container.RegisterViewModelManager<CommonTaskViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<CommonTaskViewModel>());
            this.Container.RegisterController<CommonTaskController>(this.CommonTaskController);
            this.Container.RegisterViewModelManager<ActivityViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<ActivityViewModel>());
            this.Container.RegisterController<ActivityController>(this.ActivityController);
            this.Container.RegisterViewModelManager<ActivityCommonTaskViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<ActivityCommonTaskViewModel>());
            this.Container.RegisterController<ActivityCommonTaskController>(this.ActivityCommonTaskController);
        }
    }

    /// <summary>
    /// This loader is used to register all game specific injections, like Factories, Managers, inline services etc
    /// </summary>
    public class ActivityLoader : ActivityLoaderBase {
        
        /// <summary>
        /// Runs base.Load first so the managers and controllers are in the container before the two
        /// services. ActivityShareGui resolves ActivityShareService from the container, which only
        /// works after this registration.
        /// </summary>
        public override void Load() {
            base.Load();
            this.Container.RegisterService(new ActivityShareService());
            this.Container.RegisterService(new ActivityInviteService());
        }
    }

    /// <summary>
    /// A view component generated for the ViewModel 'Activity'
    /// </summary>
    /// <remarks>
    /// Inherits from ViewComponent
    /// </remarks>
    public class ActivityViewsBase : uFrame.MVVM.Views.ViewComponent {
        
        /// <summary>
        /// Hard-casts the bound view's view model. A view bound to another view-model type throws
        /// InvalidCastException, and an unbound view yields null, which makes every Execute method
        /// below throw.
        /// </summary>
        public virtual ActivityViewModel Activity {
            get {
                return ((ActivityViewModel)(this.View.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Each parameterless Execute method builds a fresh command with Sender already set to this
        /// view model and pushes it with OnNext into the matching stream, so the Reward, Invite,
        /// Task and Share subscribers receive it.
        /// </summary>
        public virtual void ExecuteReward() {
            this.Activity.Reward.OnNext(new RewardCommand() {
                        Sender = this.Activity,
            });
        }
        
        public virtual void ExecuteInvite() {
            this.Activity.Invite.OnNext(new InviteCommand() {
                        Sender = this.Activity,
            });
        }
        
        public virtual void ExecuteTask() {
            this.Activity.Task.OnNext(new TaskCommand() {
                        Sender = this.Activity,
            });
        }
        
        public virtual void ExecuteShare() {
            this.Activity.Share.OnNext(new ShareCommand() {
                        Sender = this.Activity,
            });
        }
        
        /// <summary>
        /// The overloads overwrite any Sender the caller set, so subscribers see this view's view
        /// model as the sender. The caller's command object itself is modified and then pushed.
        /// </summary>
        public virtual void ExecuteReward(RewardCommand command) {
            command.Sender = this.Activity;
            this.Activity.Reward.OnNext(command);
        }
        
        public virtual void ExecuteInvite(InviteCommand command) {
            command.Sender = this.Activity;
            this.Activity.Invite.OnNext(command);
        }
        
        public virtual void ExecuteTask(TaskCommand command) {
            command.Sender = this.Activity;
            this.Activity.Task.OnNext(command);
        }
        
        public virtual void ExecuteShare(ShareCommand command) {
            command.Sender = this.Activity;
            this.Activity.Share.OnNext(command);
        }
    }


    /// <summary>
    /// A view component generated for the ViewModel 'ActivityCommonTask'
    /// </summary>
    /// <remarks>
    /// Inherits from ViewComponent
    /// </remarks>
    public class ActivityCommonTaskObjBase : uFrame.MVVM.Views.ViewComponent {
        
        /// <summary>
        /// Same hard cast as in ActivityViewsBase, but to ActivityCommonTaskViewModel; binding to
        /// the wrong view-model type throws on first access.
        /// </summary>
        public virtual ActivityCommonTaskViewModel ActivityCommonTask {
            get {
                return ((ActivityCommonTaskViewModel)(this.View.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Pushes a new GetTasksCommand whose sender is the bound common-task view model into the
        /// GetTasks stream.
        /// </summary>
        public virtual void ExecuteGetTasks() {
            this.ActivityCommonTask.GetTasks.OnNext(new GetTasksCommand() {
                        Sender = this.ActivityCommonTask,
            });
        }
        
        /// <summary>
        /// Overwrites the caller's Sender before publishing, the same as the Activity command
        /// overloads.
        /// </summary>
        public virtual void ExecuteGetTasks(GetTasksCommand command) {
            command.Sender = this.ActivityCommonTask;
            this.ActivityCommonTask.GetTasks.OnNext(command);
        }
    }

    /// <summary>
    /// A view component generated for the ViewModel 'Activity'
    /// </summary>
    /// <remarks>
    /// Inherits from ViewComponent
    /// </remarks>
    public class Activity_CommonTaskBase : uFrame.MVVM.Views.ViewComponent {
        
        /// <summary>
        /// Repeats ActivityViewsBase member for member, so components on different views can drive
        /// the same ActivityViewModel type. Any change to command dispatch has to be made in both
        /// classes to keep them consistent.
        /// </summary>
        public virtual ActivityViewModel Activity {
            get {
                return ((ActivityViewModel)(this.View.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Creates the command and sets its sender, then publishes it; publishing pushes
        /// synchronously into the Reward stream, so subscribers run before this returns.
        /// </summary>
        public virtual void ExecuteReward() {
            this.Activity.Reward.OnNext(new RewardCommand() {
                        Sender = this.Activity,
            });
        }
        
        public virtual void ExecuteInvite() {
            this.Activity.Invite.OnNext(new InviteCommand() {
                        Sender = this.Activity,
            });
        }
        
        public virtual void ExecuteTask() {
            this.Activity.Task.OnNext(new TaskCommand() {
                        Sender = this.Activity,
            });
        }
        
        public virtual void ExecuteShare() {
            this.Activity.Share.OnNext(new ShareCommand() {
                        Sender = this.Activity,
            });
        }
        
        /// <summary>
        /// Mutates and forwards the given command, as in ActivityViewsBase.
        /// </summary>
        public virtual void ExecuteReward(RewardCommand command) {
            command.Sender = this.Activity;
            this.Activity.Reward.OnNext(command);
        }
        
        public virtual void ExecuteInvite(InviteCommand command) {
            command.Sender = this.Activity;
            this.Activity.Invite.OnNext(command);
        }
        
        public virtual void ExecuteTask(TaskCommand command) {
            command.Sender = this.Activity;
            this.Activity.Task.OnNext(command);
        }
        
        /// <summary>
        /// The last overload follows the same rule: the Sender is replaced before Share is
        /// notified.
        /// </summary>
        public virtual void ExecuteShare(ShareCommand command) {
            command.Sender = this.Activity;
            this.Activity.Share.OnNext(command);
        }
    }

    /// <summary>
    /// Carries no data of its own; handlers learn its origin only from the Sender inherited from
    /// ViewModelCommand.
    /// </summary>
    public class ShareCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    }

    /// <summary>
    /// Commands of the other activity tabs and of the common task list, with no data like ShareCommand.
    /// </summary>
    public class RewardCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    }

    public class InviteCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    }

    public class TaskCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    }

    /// <summary>
    /// The command that ActivityCommonTaskObjBase pushes into the GetTasks stream.
    /// </summary>
    public class GetTasksCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    }
}
