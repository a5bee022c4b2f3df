/*
 * Shows one collect entry: the reward it exchanges for, a row of material views, and either a gray
 * overlay or an effect chosen by its state. Clicking the button plays a sound, then publishes an
 * exchange event carrying the entry's id, but only when the state equals CanGet.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class CollectItemView : CollectItemViewBase
    {
        public ExchangeItemView ExchangeItemView;
        [SerializeField]
        private Image _getBtnBg;
        [SerializeField]
        private ItemList _materialItems;

        [SerializeField]
        private GameObject grayGo;
        [SerializeField]
        private GameObject _effectGo;

        public void Awake()
        {
            EventTriggerListener.Get(_getBtnBg.gameObject).OnClick += Get_OnClick;
        }

        private void Get_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            if (CollectItem.CollectState != (int) CollectExchangeState.CanGet)
            {
                return;
            }

            this.Publish(new ExchangeItemEvent
            {
                CollectExchangeId = CollectItem.CollectExchangeId
            });
        }

        public void SetViewModel(CollectItemViewModel vm)
        {
            this.ViewModelObject = vm;

            // CollectItem is a cast of ViewModelObject, so the assignment above must come before
            // this read.
            ExchangeItemView.ViewModelObject = CollectItem.ExchangeItem;
            _materialItems.Reset();
            for (int i = 0; i < vm.Materials.Count; i++)
            {
                // The row callback reads the material by the index it is given, not by the loop
                // variable.
                _materialItems.RefreshData(i, vm.Materials[i], (index, data, obj) =>
                {
                    obj.GetComponent<CollectMaterialView>().ViewModelObject = vm.Materials[index];
                });
            }

            var state = (CollectExchangeState) CollectItem.CollectState;
            // Exactly one overlay is active: gray for every state other than CanGet, the effect
            // only for CanGet.
            grayGo.SetActive(state != CollectExchangeState.CanGet);
            _effectGo.SetActive(state == CollectExchangeState.CanGet);
        }
    }
}
