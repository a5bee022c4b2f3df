/*
 * Draws one cell in the self-guided order list. SetData stores the order and fills the text from
 * it. It switches the pay and appraisal buttons on or off by order and comment status, resizes the
 * cell to the number of goods, and lays out one good row per detail. The click handlers set up in
 * Awake read oderDto when the click happens, so they always act on the order most recently passed
 * to SetData.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class SelfGuideOrderItem : IrregularTableViewCell
    {
        [SerializeField] private Text OrderNoText;

        [SerializeField] private Text stateText;

        [SerializeField] private Text timeText;

        [SerializeField] private Text sumText;

        [SerializeField] private GameObject payBtnGo;

        [SerializeField] private GameObject appraisalsBtnGo;

        [SerializeField] private GameObject GoodItem;
        [SerializeField] private GameObject Button;

        [SerializeField] private RectTransform buttonRect;

        [SerializeField] private IrregularItemList itemList;

        /// <summary>
        /// Rich-text wrappers for the status label: red for status value 0, gray for every other
        /// status.
        /// </summary>
        private const string RedStr = "<color=#CC1616>{0}</color>";
        private const string GrayStr = "<color=#555555>{0}</color>";


        /// <summary>
        /// {0} is the total money and {1} is the goods count. With total_money 99 and three details
        /// this gives "共3件 | 总价：¥99".
        /// </summary>
        private const string PriceStr = "共<color=#140F0B>{1}</color>件 | 总价：<color=#C90909>¥{0}</color>";

        /// <summary>
        /// Height added to the cell for each good row. CalculateSize multiplies this by the detail
        /// count.
        /// </summary>
        private float goodHight = 162;

        //记录当前的数据
        private SelfGuideOrderDto oderDto;
        private MemberPackageOrder packageOrder;
        private Vector2 cellPos;


        private void Awake()
        {
            // A click on the whole cell opens the order form, using the order's name and number.
            EventTriggerListener.Get(this.gameObject).OnClick += obj =>
            {
                AudioManager.Instance.PlayAudio("click");
                GuiManager.Instance.Open<OrderFormGui>(oderDto.name, oderDto.order_no);
            };
            EventTriggerListener.Get(appraisalsBtnGo).OnClick += a =>
            {
                AudioManager.Instance.PlayAudio("click");
                // Only the first detail's goods_id is used. A goods_id of 0 means no appraisal
                // page is opened.
                if (oderDto.details[0].goods_id != 0)
                {
                    GuiManager.Instance.Open<AppraisalsGui>(oderDto.details[0].goods_id, oderDto.id);
                }
            };

            EventTriggerListener.Get(payBtnGo).OnClick += o =>
            {
                AudioManager.Instance.PlayAudio("click");
                // Builds a one-unit MemberPackageOrder from the stored order and hands it to the
                // pay screen.
                var data = new MemberPackageOrder
                {
                    Name = oderDto.name,
                    Sum = "1",
                    OrderNo = oderDto.order_no,
                    Price = oderDto.total_money,
                };
                GuiManager.Instance.Open<PayGui>(PayType.MemberPackage, data, true);
            };
        }

        /// <summary>
        /// If data is null, oderDto becomes null and the method returns before any text is written,
        /// so the cell keeps its previous display.
        /// </summary>
        public void SetData(SelfGuideOrderDto data)
        {
            oderDto = data;
            if (oderDto == null)
            {
                return;
            }

            OrderNoText.text = $"订单号: {data.order_no}";
            // OrderTypeStr is indexed by the status value. The status value also picks the colour.
            stateText.text = string.Format((int) data.order_status == 0 ? RedStr : GrayStr,
                OrderService.OrderTypeStr[data.order_status]);

            timeText.text = GetTimeText(data.created_at);
            // A null details array counts as zero goods.
            sumText.text = string.Format(PriceStr, data.total_money, data.details?.Length ?? 0);
            payBtnGo.SetActive(data.order_status == SelfGuideOrderStatus.UnPay);
            appraisalsBtnGo.SetActive(data.order_status == SelfGuideOrderStatus.Paid &&
                                      data.comment_status == OrderCommentStatus.Can);

            // Sizes the cell before the good rows are laid out, from the same status test that
            // shows a button row.
            CalculateSize();

            RefreshGoods(data.details);
            // Moves the button row to the end of the child list so it stays after the good rows
            // that RefreshGoods adds.
            Button.transform.SetAsLastSibling();
            Button.SetActive(true);
        }

        /// <summary>
        /// Only hour and minute get a leading zero. For example, hour 9 and minute 5 give "09:05",
        /// while month and day are written as plain numbers.
        /// </summary>
        private string GetTimeText(System.DateTime dateTime)
        {
            var hour = dateTime.Hour.ToString();
            var minute = dateTime.Minute.ToString();
            if (hour.Length == 1)
            {
                hour = "0" + dateTime.Hour;
            }

            if (minute.Length == 1)
            {
                minute = "0" + minute;
            }

            return $"{dateTime.Year}-{dateTime.Month}-{dateTime.Day} {hour}:{minute}";
        }

        private void CalculateSize()
        {
            if (buttonRect == null)
            {
                return;
            }

            var size = RectTransform.sizeDelta;
            var buttonSize = buttonRect.sizeDelta;
            if (oderDto?.details != null)
            {
                // A status value of 0, or a paid order that can still be commented on, has a
                // visible button, so the cell needs the taller layout.
                if ((int) oderDto.order_status == 0 ||
                    (oderDto.order_status == SelfGuideOrderStatus.Paid && oderDto.comment_status == OrderCommentStatus.Can))
                {
                    // With two goods, the cell is 2 × 162 + 310 = 634 high and the button area is
                    // 196. Without buttons, it is 2 × 162 + 260 = 584 and 146.
                    size.y = oderDto.details.Length * goodHight + 310;
                    buttonSize.y = 196f;
                }
                else
                {
                    size.y = oderDto.details.Length * goodHight + 260;
                    buttonSize.y = 146f;
                }
            }

            buttonRect.sizeDelta = buttonSize;
            RectTransform.sizeDelta = size;
        }

        private void RefreshGoods(SelfGuideOrderGood[] goods)
        {
            if (goods == null)
            {
                return;
            }

            itemList.ResetByPos();
            // Start position of the first good row, 94 units below the top. DrawGood moves this
            // down after each row it places.
            cellPos = Vector2.down * 94;
            for (var i = 0; i < goods.Length; i++)
            {
                itemList.Refresh<SelfGuideOrderGood>(i, goods[i], DrawGood);
            }
        }

        private void DrawGood(SelfGuideOrderGood data, IrregularTableViewCell cell)
        {
            var item = (SelfGuideOrderGoodItem) cell;
            item.SumText.text = $"x{data.goods_num}";
            item.PriceText.text = string.Format(GeneralText.PriceFormat, data.goods_price);
            item.NameText.text = data.goods_name;
            if (item.RectTransform != null)
            {
                item.RectTransform.anchoredPosition = cellPos;
            }
            else
            {
                Debugger.LogErrorFormat("item.RectTransform 为空");
            }

            // Moves the shared cursor down by this row's height. With a 162-high row, the first
            // row sits at y -94 and the next at y -256.
            cellPos -= Vector2.up * item.GetSize().y;

            ChangeIcon(item.Icon, data.goods_img);
        }

        private 
        async void ChangeIcon(RawImage image, string icon)
        {
            // Loads the image asynchronously and sets the texture when it arrives. Rows fill in
            // their icons after they are laid out.
            var texture = await AssetCacheService.Instance.LoadTexture2DFromServer(icon);
            image.texture = texture;
        }
    }
}
