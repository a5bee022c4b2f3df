namespace TaldeTec {
    /// <summary>
    /// The view components of the activity view: ActivityViews holds the open tab's screen; the others
    /// stand for the tabs and carry no behaviour of their own.
    /// </summary>
    public class ActivityViews : ActivityViewsBase {
    }

    public class Activity_CommonTask : Activity_CommonTaskBase {
    }

    public class Activity_OnlineReward : uFrame.MVVM.Views.ViewComponent {
    }

    public class Activity_Invite : uFrame.MVVM.Views.ViewComponent {
    }

    public class Activity_Share : uFrame.MVVM.Views.ViewComponent {
    }

    /// <summary>
    /// The view component of the common task list.
    /// </summary>
    public class ActivityCommonTaskObj : ActivityCommonTaskObjBase {
    }
}
