/*
 * Drives the collect-exchange screen. Init resolves the route-info and exchange controllers from
 * the uFrame kernel container, gives each view a new view model, and wires the back, explain and
 * back-to-single buttons. SetArgs resets scroll and toggle state each time the screen is shown.
 * OnInitDataStart refreshes exchange data before the base data flow continues, and the
 * ExchangeItemEvent subscription passes each finished exchange to the collect view by its id.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UniRx;
using uFrame.Kernel;
using UnityEngine.UI;

namespace TaldeTec
{
    public class CollectExchangeGui : BaseGui
    {
        public CollectExchangeView CollectView;
        public RouteInfoView RouteInfoView;
        
        private GameObject _routeGo;
        private GameObject _allBtnGo;
        private GameObject _backToSingleBtnGo;

        private RectTransform _content;

        private RouteInfoController _routeInfoController;
        private CollectExchangeController _collectExchangeController;

        private TextPanel explainView;

        public override void Init()
        {
            base.Init();

            _routeInfoController = uFrameKernel.Container.Resolve<RouteInfoController>();
            _collectExchangeController = uFrameKernel.Container.Resolve<CollectExchangeController>();

            RouteInfoView.ViewModelObject = _routeInfoController.Create("RouteInfo");
            CollectView.ViewModelObject = _collectExchangeController.Create("CollectExchange");

            GameObjectRef refs = GetComponent<GameObjectRef>();
            _allBtnGo = refs["AllBtn"];
            _routeGo = refs["CurRoute"];
            explainView = refs["ExplainView"].GetComponent<TextPanel>();
            _content = refs["Content"].GetComponent<RectTransform>();
            _backToSingleBtnGo = refs["BackToSingle"];

            EventTriggerListener.Get(refs["BackBtn"]).OnClick += o =>
            {
                AudioManager.Instance.PlayAudio("exit");
                GuiManager.Instance.Close(this);
            };

            EventTriggerListener.Get(_allBtnGo).OnClick += async o =>
            {
                AudioManager.Instance.PlayAudio("click");
                // Open with no arguments leaves the panel's current title and body untouched, so
                // the explain text shown is whatever the TextPanel already holds.
                explainView.Open();
            };

            EventTriggerListener.Get(_backToSingleBtnGo).OnClick += async o =>
            {
                AudioManager.Instance.PlayAudio("click");

                // Controller data is refreshed with false before the view redraws with false, so
                // the view reads the reloaded data; afterwards the route block is shown again and
                // this button hidden, both by scale rather than deactivation.
                await _collectExchangeController.RefreshDataAsync(false);
                CollectView.ExecuteRefreshData(false);

                _routeGo.transform.localScale = Vector3.one;
                _backToSingleBtnGo.transform.localScale = Vector3.zero;

            };

            this.OnEvent<ExchangeItemEvent>().Subscribe(
                // 完成兑换
                p =>
                {
                    CollectView.ExecuteExChangeItem(p.CollectExchangeId);
                }
                ).DisposeWith(this);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // On each showing the list scrolls back to its origin, the route block returns to full
            // scale and the back-to-single button shrinks to zero scale.
            _content.anchoredPosition=Vector2.zero;
            _routeGo.transform.localScale = Vector3.one;
            _backToSingleBtnGo.transform.localScale = Vector3.zero;
        }

        public override async void OnInitDataStart()
        {
            // Touch stays off while data loads and is turned back on even if the refresh throws.
            Publish(new SetTouchEnableEvent() {Enable = false});
            try
            {
                await _collectExchangeController.RefreshDataAsync(false);
                // The base data flow starts only after a successful refresh; if the refresh
                // throws, the exception is logged and base.OnInitDataStart is not called.
                base.OnInitDataStart();
            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
            }
            finally
            {
                Publish(new SetTouchEnableEvent() { Enable = true });
            }
        }

        
    }
}
