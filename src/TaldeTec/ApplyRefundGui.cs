/*
 * Shows a refund-request screen for one order. SetArgs receives the order number, the displayed
 * price and the goods ids. Init builds the header and one toggle row per entry in conditionIndex.
 * The refund button turns the ticked row into a reason index and sends it to
 * PayService.OrderRefund. The index field carries that reason from the click to the request, and
 * the next SetArgs uses it again to untick the row. isRefund is a busy flag, so a tap while a
 * request is pending does nothing. On success, refresh events are published and both this screen
 * and RefundGoodGui are closed.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using FensaBex.UFrameComponent;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Threading.Tasks;
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Core;

namespace TaldeTec
{
    public class ApplyRefundGui : BaseGui
    {
        private Text goodName;
        private Text price;
        private Text sum;
        private string orderNo;
        private string goodIds;
        private int index = -1;
        private bool isRefund = true;
        private ItemList conditionsView;
        private PayService payService;
        private OrderService orderService;
        /// <summary>
        /// Maps each reason text to the numeric reason sent to the server; DrawCondition and
        /// RefundContionIndex both look texts up here, so a row's text must match a key exactly.
        /// </summary>
        public static Dictionary<string, int> conditionIndex = new Dictionary<string, int>
        {
            {"买多了，买错了", 0},
            {"计划有变，无时间消费", 1},
            {"后悔了，不想要了", 2},
            {"联系不上商家", 3},
        };

        /// <summary>
        /// Filled by DrawCondition as rows are drawn; SetArgs indexes it with a reason value, which
        /// lines up with the rows only while they are drawn in the dictionary's order.
        /// </summary>
        private List<RefundContionItem> contionItems = new List<RefundContionItem>();

        public override void SetArgs()
        {
            base.SetArgs();
            // Clears the reason chosen on the previous visit so a reopened screen starts with no
            // row ticked.
            if (index >= 0)
            {
                contionItems[index].Toggle.isOn = false;
                index = -1;
            }
            

            // With fewer than three args only the order number is cleared; the price text and
            // goods ids keep their earlier values.
            if (args.Length >= 3)
            {
                orderNo = args[0].ToString();
                price.text = $"¥{args[1]}";
                goodIds = args[2].ToString();
                isRefund = true;
                return;
            }

            orderNo = null;
        }

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            payService = uFrameKernel.Container.Resolve<PayService>();
            OpenHeader(refs);
            goodName = refs["Name"].GetComponent<Text>();
            price = refs["Price"].GetComponent<Text>();
            sum = refs["Sum"].GetComponent<Text>();
            conditionsView = refs["ConditionsView"].GetComponent<ItemList>();
            EventTriggerListener.Get(refs["RefundBtn"]).OnClick += RefundBtn_OnClick;
            RefreshCondition();
            orderService = uFrameKernel.Container.Resolve<OrderService>();
        }

        private void RefreshCondition()
        {
            foreach (var condition in conditionIndex.Keys)
            {
                conditionsView.Refresh(conditionIndex[condition],condition, DrawCondition);
            }
        }
        private  void DrawCondition(string condition, GameObject obj)
        {
            var item = obj.GetComponent<RefundContionItem>();
            contionItems.Add(item);
            item.Condition.text = condition;
            // The divider is hidden only on the row whose value is Count - 1; with the four
            // entries above, that is the row with value 3.
            item.transform.Find("Line").gameObject.SetActive(conditionIndex[condition] != conditionIndex.Count - 1);
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "申请退款", GuiHeader.BackType.Normal);
        }

        private int RefundContionIndex()
        {
            var condition = "";
            // Takes the first ticked row; with none ticked, condition stays empty, which is not a
            // key, so -1 is returned.
            for (var i = 0; i < contionItems.Count; i++)
            {
                if (contionItems[i].Ison)
                {
                    condition = contionItems[i].Condition.text;
                    break;
                }
            }

            if (conditionIndex.ContainsKey(condition))
            {
                return conditionIndex[condition];
            }

            return -1;
        }
        
        private async void RefundBtn_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            // isRefund is cleared before the awaited request and set back on every exit path, so
            // repeated taps cannot send the refund twice.
            if (!isRefund) return;
            isRefund = false;
            index = RefundContionIndex();
            if (index < 0)
            {
                TipManager.Instance.Toast("请选择退款原因");
                isRefund = true;
                return;
            }
            await RefundGoods();
        }

        private async Task RefundGoods()
        {
            var res = await payService.OrderRefund(orderNo, index, goodIds,"");
            if (res)
            {
                this.Publish(new RefreshOrderFormEvent());
                this.Publish(new RefreshSelfGuideOrderEvent());
                this.Publish(new RefreshSelfGuideEntryEvent());
                GuiManager.Instance.Close(nameof(RefundGoodGui));
                TipManager.Instance.Toast("已申请退款");
                GuiManager.Instance.Close(this);
            }
            else
            {
                TipManager.Instance.Toast("申请失败");
            }

            isRefund = true;
        }
    }
}
