/*
 * Order-confirmation model that holds the chosen package and the optional extra tickets, prices
 * them and submits the order. LoadData fetches the ticket list once; on later calls it only resets
 * each cached ticket to one unit and not added. GeneralOrder turns the package and each added
 * ticket with a positive count into cart lines and sends them. When an order number comes back, it
 * opens the payment GUI with the total from GetTotalMoney.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;

namespace TaldeTec
{
    public class PlaceOrderController
    {
        public PackageData Package;
        /// <summary>
        /// Stays null until a non-empty ticket list arrives. The GUI hides its ticket section while
        /// this is null.
        /// </summary>
        public List<ExtraData> ExtraDatas = null;
        
        private OrderService orderService;
        private TicketService ticketService;
        private OrderFrom orderFrom;
        private List<ShoopingCart> shoppingCart;

        public PlaceOrderController()
        {
            orderService = uFrameKernel.Container.Resolve<OrderService>();
            ticketService = uFrameKernel.Container.Resolve<TicketService>();
            shoppingCart = new List<ShoopingCart>();
            orderFrom = OrderFrom.Android;
        }
        
        public async Task LoadData()
        {
            // The first call fetches the list. Later calls reuse the cached list and only reset
            // its selection state.
            if (ExtraDatas is null)
            {
                var ret = await ticketService.GetOrderTicketList();
                // An empty list leaves ExtraDatas null, so the next call asks the service again.
                if (ret.Count > 0)
                {
                    ExtraDatas = new List<ExtraData>();
                    ExtraDatas.Clear();
                    for (int i = 0; i < ret.Count; i++)
                    {
                        var info = new ExtraData
                        {
                            id = ret[i].id,
                            code = ret[i].code,
                            name = ret[i].name,
                            price = ret[i].price,
                            image = ret[i].image,
                            buyNum = 1
                        };
                        ExtraDatas.Add(info);
                    }
                }
            }
            else
            {
                // The cached tickets go back to one unit and not added, matching the reset state
                // of the GUI rows.
                for (int i = 0; i < ExtraDatas.Count; i++)
                {
                    ExtraDatas[i].buyNum = 1;
                    ExtraDatas[i].isAdd = false;
                }
            }
        }
        
        public async void GeneralOrder()
        {
            // Cleared first so that repeated submits do not carry lines from an earlier attempt.
            shoppingCart.Clear();
            // With a package count of zero, only the added tickets are sent.
            if (Package.buyNum > 0)
            {
                shoppingCart.Add(new ShoopingCart{id = Package.id, num = Package.buyNum});
            }

            if (!(ExtraDatas is null))
            {
                for (int i = 0; i < ExtraDatas.Count; i++)
                {
                    // A ticket needs both the added flag and a positive count to become a cart
                    // line.
                    if (ExtraDatas[i].isAdd && ExtraDatas[i].buyNum > 0)
                    {
                        shoppingCart.Add(new ShoopingCart{id = ExtraDatas[i].id, num = ExtraDatas[i].buyNum});
                    }
                }
            }
            
            var ret = await orderService.PlaceOrder(orderFrom ,shoppingCart);
            // An empty or null order number counts as failure and shows a toast instead of the
            // payment screen.
            if (!string.IsNullOrEmpty(ret))
            {
                var orderInfo = new MemberPackageOrder
                {
                    Id = Package.id,
                    Name = Package.name,
                    Sum = Package.buyNum.ToString(),
                    Price = GetTotalMoney(),
                    OrderNo = ret
                };
                GuiManager.Instance.Open<PayGui>(PayType.MemberPackage, orderInfo, true);
            }
            else
            {
                TipManager.Instance.Toast("生成订单失败");
            }
        }

        public float GetTotalMoney()
        {
            // Adds the package's count times price to each added ticket's count times price.
            // Example: a package at 19.9 x 2 gives 39.8, plus one added ticket at 5 x 3 gives 15,
            // for a total of 54.8.
            float money = Package.BuyPrice;
            if (!(ExtraDatas is null))
            {
                for (int i = 0; i < ExtraDatas.Count; i++)
                {
                    if (ExtraDatas[i].isAdd)
                    {
                        money += ExtraDatas[i].BuyPrice;
                    }    
                }
            }
            // Rounds to two decimals by formatting and parsing back. For example, 54.799999
            // becomes "54.80" and then 54.8.
            return float.Parse(money.ToString("f2"));
        }

        public class PackageData
        {
            public int id;
            public string name;
            public string image;
            public float price;
            public int buyNum;

            /// <summary>
            /// Cost of this line; zero when buyNum is zero.
            /// </summary>
            public float BuyPrice
            {
                get { return buyNum * price; }
            }
        }
        
        public class ExtraData
        {
            public int id;
            public int code;
            public string name;
            public float price;
            public string image;
            public int buyNum;
            public bool isAdd;
            
            public float BuyPrice
            {
                get { return buyNum * price; }
            }
        }
    }
}
