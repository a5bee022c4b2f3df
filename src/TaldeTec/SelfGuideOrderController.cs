/*
 * Holds the self-guide order lists for the order GUI, one list per order type, and fetches pages
 * of orders into them. ChooseOrderType points the public orders field at the cached list for a
 * type and empties it. LoadData then fills the list that orders refers to when the load starts, so
 * the GUI switches type before loading and reads orders in the load callback.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using uFrame.Kernel;

namespace TaldeTec
{
    public class SelfGuideOrderController
    {
        private OrderService orderService;
        public List<SelfGuideOrderDto> orders;
        /// <summary>
        /// Every order type the GUI uses needs a key here. ChooseOrderType indexes this dictionary
        /// directly, so a type outside the constructor's five entries throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<SelfGuideOrderType, List<SelfGuideOrderDto>> ordersCache = new Dictionary<SelfGuideOrderType, List<SelfGuideOrderDto>>();

        public bool IsLoading { get; private set; }

        /// <summary>
        /// 当前的订单类型
        /// </summary>
        public SelfGuideOrderType CurOrderType { get; private set; }

        /// <summary>
        /// 上一刷新的订单类型
        /// </summary>
        public SelfGuideOrderType LastOrderType { get; private set; }

        public SelfGuideOrderController()
        {
            orderService = uFrameKernel.Container.Resolve<OrderService>();
            orders = new List<SelfGuideOrderDto>();
            ordersCache.Add(SelfGuideOrderType.All, new List<SelfGuideOrderDto>());
            ordersCache.Add(SelfGuideOrderType.Paid, new List<SelfGuideOrderDto>());
            ordersCache.Add(SelfGuideOrderType.ReadyToPay, new List<SelfGuideOrderDto>());
            ordersCache.Add(SelfGuideOrderType.RefundedOrAfterSale, new List<SelfGuideOrderDto>());
            ordersCache.Add(SelfGuideOrderType.NonRate, new List<SelfGuideOrderDto>());
        }

        /// <summary>
        /// Results are appended to the list orders pointed at when the fetch started, so a
        /// type change during the await leaves the new type's list untouched.
        /// </summary>
        public async Task LoadData(SelfGuideOrderType type, int curPage, int maxDataNum, System.Action callback = null)
        {
            var target = orders;
            var datas = await orderService.GetOrders(type, maxDataNum, curPage);
            if (curPage == 1)
            {
                // Page 1 means a fresh list, so the old rows are dropped. This happens before the
                // null check, so a page 1 fetch that returns null leaves the list empty and the
                // callback is not run.
                target.Clear();
            }
            if (datas == null) return;

            for (int i = 0; i < datas.Count; i++)
            {
                target.Add(datas[i]);
            }

            callback?.Invoke();
        }

        public void ChooseOrderType(SelfGuideOrderType type)
        {
            if (IsLoading) return;
            CurOrderType = type;
            orders = ordersCache[type];
            // Switching type always discards what was loaded for that type before, so the next
            // page 1 load starts from nothing.
            orders.Clear();
            LastOrderType = CurOrderType;
        }

        public void ClearDataCache()
        {
            foreach (var orderList in ordersCache)
            {
                // Only the list contents are cleared; the same list instances stay in the cache,
                // so orders still refers to one of them.
                orderList.Value.Clear();
            }
        }
    }
}
