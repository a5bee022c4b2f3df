/*
 * Handles "refreshMineAward" by posting a notification of the same name, which AllAwardGui
 * observes, before the base command handling.
 */
namespace TaldeTec {
    using FensaBex.Common;
    using UnityEngine;
    using UnityEngine.UI;

    public class AwardCtr : ControllerBase {
        private void Awake() {
            // Sets the base cache flag when the component wakes.
            this.cache = true;
        }
        public override object ExecuteCommand(string cmdName, params object[] cmdArgs) {
            if(cmdName == "refreshMineAward") {
                PostNotification("refreshMineAward", cmdArgs);
            }

            return base.ExecuteCommand(cmdName, cmdArgs);
        }
    }
}
