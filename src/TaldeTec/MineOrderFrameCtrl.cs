/*
 * Answers the UpdateOrderSum command by fetching the order summary from OrderService and posting
 * it as an UpdateOrderSum notification once the await completes.
 */
using FensaBex.Common;
using System;
using UnityEngine;

namespace TaldeTec
{
    public class MineOrderFrameCtrl : ControllerBase
    {
        private OrderService orderService;
        public void Awake()
        {
            cache = true;
            orderService = uFrame.Kernel.uFrameKernel.Container.Resolve<OrderService>();
        }

        /// <summary>
        /// ExecuteCommand returns before the summary arrives, so listeners get the data only
        /// through the notification.
        /// </summary>
        public async void UpdateOrderSum()
        {
            GuideOrderSumDto sum = await orderService.GetOrderSum();
            PostNotification("UpdateOrderSum", sum);
        }

        public override object ExecuteCommand(string cmdName, params object[] cmdArgs)
        {
            if (cmdName == "UpdateOrderSum")
            {
                UpdateOrderSum();
            }
            return base.ExecuteCommand(cmdName, cmdArgs);
        }
    }
}
