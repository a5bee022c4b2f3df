/*
 * Shows order counts per category as badges and opens the order list filtered by the tapped
 * category. KernelLoaded creates the controller, finds four entries, records each entry's badge
 * Text with its order type, hooks up the clicks and subscribes UpdateSum under "UpdateOrderSum".
 * Start asks the controller to execute the command of that same name. UpdateSum reads a
 * GuideOrderSumDto from its first argument, and OnDestroy unsubscribes it.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;
using static FensaBex.Common.Delegates;
using FensaBex.UFrameComponent;

namespace TaldeTec
{
    public class MineOrderFrame : uFrameComponent
    {
        private GameObject nonPayMent;
        private GameObject paid;
        private GameObject nonRate;
        private GameObject all;

        private MineOrderFrameCtrl mineOrderFrameCtrl;

        public override void KernelLoaded()
        {
            base.KernelLoaded();

            mineOrderFrameCtrl = CoreMgr.Instance.AddController<MineOrderFrameCtrl>("MineOrderFrameCtrl");

            GameObjectRef refs = GetComponent<GameObjectRef>();

            nonPayMent = refs["NonPayMent"];
            paid = refs["Paid"];
            nonRate = refs["NonRate"];
            all = refs["All"];

            // The badge text is fixed at child 2, then child 0, of each entry. GetOrderSumObject
            // relies on this same depth to walk back from the text to the tapped entry.
            Text allTxt = all.transform.GetChild(2).GetChild(0).GetComponent<Text>();
            Text paidTxt = paid.transform.GetChild(2).GetChild(0).GetComponent<Text>();
            Text nonPayMentTxt = nonPayMent.transform.GetChild(2).GetChild(0).GetComponent<Text>();
            Text nonRateTxt = nonRate.transform.GetChild(2).GetChild(0).GetComponent<Text>();

            orderSumObjects.Add(new OrderSumObjects() { type = SelfGuideOrderType.All, Txt = allTxt });
            orderSumObjects.Add(new OrderSumObjects() { type = SelfGuideOrderType.Paid, Txt = paidTxt });
            orderSumObjects.Add(new OrderSumObjects() { type = SelfGuideOrderType.ReadyToPay, Txt = nonPayMentTxt });
            orderSumObjects.Add(new OrderSumObjects() { type = SelfGuideOrderType.NonRate, Txt = nonRateTxt });


            EventTriggerListener.Get(nonPayMent).OnClick += OnOrder_Click;
            EventTriggerListener.Get(paid).OnClick += OnOrder_Click;
            EventTriggerListener.Get(nonRate).OnClick += OnOrder_Click;
            EventTriggerListener.Get(all).OnClick += OnOrder_Click;
            EventTriggerListener.Get(refs["Order"]).OnClick += OnCheckAll_OnClick;
            // Paired with the RemoveObserver call in OnDestroy, so the callback stops once this
            // object is destroyed.
            CoreMgr.Instance.AddObserver("UpdateOrderSum", UpdateSum);
        }
        private List<OrderSumObjects> orderSumObjects = new List<OrderSumObjects>();
        protected override void Start()
        {
            base.Start();
            InitData();
        }
        private void InitData()
        {
            mineOrderFrameCtrl.ExecuteCommand("UpdateOrderSum");
        }
        protected override void OnDestroy()
        {
            CoreMgr.Instance.RemoveObserver("UpdateOrderSum", UpdateSum);
        }
        /// <summary>
        /// A struct, so the default value returned on a failed lookup has a null Txt, and callers
        /// test for that.
        /// </summary>
        public struct OrderSumObjects
        {
            public SelfGuideOrderType type;
            public Text Txt;
        }

        private void UpdateSum(params object[] args)
        {
            // Throws if the first argument is missing or not a GuideOrderSumDto.
            GuideOrderSumDto data = (GuideOrderSumDto)args[0];

            for (int i = 0; i < orderSumObjects.Count; i++)
            {
                if (orderSumObjects[i].type == SelfGuideOrderType.Paid)
                {
                    orderSumObjects[i].Txt.text = data.complete.ToString();
                }
                if (orderSumObjects[i].type == SelfGuideOrderType.ReadyToPay)
                {
                    orderSumObjects[i].Txt.text = data.unpay.ToString();
                }
                if (orderSumObjects[i].type == SelfGuideOrderType.NonRate)
                {
                    orderSumObjects[i].Txt.text = data.comment.ToString();
                }

                // The All entry gets no count here, so it keeps its existing text, but its
                // visibility follows the same rule. For example, unpay 0 sets "0" and hides the
                // pay badge's parent.
                orderSumObjects[i].Txt.transform.parent.gameObject.SetActive(orderSumObjects[i].Txt.text != "0");
            }
        }
        private void OnCheckAll_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<SelfGuideOrderGui>();
        }
        private void OnOrder_Click(GameObject obj)
        {
            OrderSumObjects objet = GetOrderSumObject(obj);

            // A null Txt means the tapped object matched no entry, so nothing opens.
            if (objet.Txt != null)
            {
                GuiManager.Instance.Open<SelfGuideOrderGui>(objet.type);
            }
        }
        /// <summary>
        /// Linear search returning the first entry with the type, or a default with null Txt.
        /// </summary>
        private OrderSumObjects GetOrderSumType(SelfGuideOrderType type)
        {
            for (int i = 0; i < orderSumObjects.Count; i++)
            {
                if (orderSumObjects[i].type == type)
                {
                    return orderSumObjects[i];
                }
            }

            return new OrderSumObjects();
        }
        /// <summary>
        /// Matches by the badge text's grandparent, which is the entry object that carries the
        /// click listener.
        /// </summary>
        private OrderSumObjects GetOrderSumObject(GameObject obj)
        {
            for (int i = 0; i < orderSumObjects.Count; i++)
            {
                if (orderSumObjects[i].Txt.transform.parent.parent.gameObject == obj)
                {
                    return orderSumObjects[i];
                }
            }

            return new OrderSumObjects();
        }
    }
}
