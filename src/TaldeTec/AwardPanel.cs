/*
 * Binds a MineAward view model from the resolved MineAwardController to View when the component
 * wakes, and lets callers load awards either as a scrollable full list or not.
 */
namespace TaldeTec {
    using System.Threading.Tasks;
    using FensaBex.Common;
    using UnityEngine;
    using UnityEngine.UI;
    using uFrame.Kernel;
    
    public class AwardPanel : uFrameComponent {

        public MineAwardView View;

        private ScrollRect _mainScroll;

        private MineAwardController _mineAwardController;
        
        private void Awake() {
            _mineAwardController = uFrameKernel.Container.Resolve<MineAwardController>();
            View.ViewModelObject = _mineAwardController.Create("MineAward");
            var refs = GetComponent<GameObjectRef>();
            _mainScroll = refs["AwardView"].GetComponent<ScrollRect>();
        }

        /// <summary>
        /// Scrolling is enabled only for the full list; isFull is also passed to the controller's
        /// load.
        /// </summary>
        public async Task Open(bool isFull = false) {
            _mainScroll.enabled = isFull;
            await _mineAwardController.GetAwardsAnsyc(View.MineAward, isFull);
        }
    }
}
