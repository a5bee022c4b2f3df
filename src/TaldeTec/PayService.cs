/*
 * Wraps the payment endpoints: membership purchase codes, order payment, goods payment info,
 * refunds, iOS receipt checks and first-charge flags. GetCode fetches the membership goods list
 * once and keeps a PayCode-to-code map for later calls. The other methods each make a single
 * request and return either the payload or the status flag. OrderFrom and IsThirdPay are fixed
 * values, and IosReceipt turns the receipt-check status code into a Chinese message.
 */
using FensaBex.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class PayService : SystemService
    {
        [Inject]
        public RestService RestService { get; set; }
        [Inject]
        public UserService UserService { get; set; }
        public static PayService Instance { get; set; }

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        /// <summary>
        /// 订单来源
        /// </summary>
        public static OrderFrom OrderFrom
        {
            // Always Android, whatever platform runs the code.
            get
            {
                return OrderFrom.Android;
            }
        }

        /// <summary>
        /// 第三方支付
        /// </summary>
        public bool IsThirdPay
        {
            // Always true.
            get
            {
                return true;
            }
        }


        /// <summary>
        /// Filled lazily by GetCode. It stays null until a non-empty goods list has been received,
        /// and it is not refreshed afterwards.
        /// </summary>
        Dictionary<PayCode, string> payCodeMap;
        /// <summary>
        /// 获取购买码
        /// </summary>
        /// <param name="payCode"></param>
        /// <returns></returns>
        public async Task<string> GetCode(PayCode payCode)
        {
            // When the map is missing, the goods list is fetched. A missing or empty list returns
            // "" and leaves the map null, so the next call tries again.
            if (payCodeMap == null)
            {
                var data = await RestService.HttpGet<List<MemberPackageDto>>(string.Format("/goods/member-goods"), null, false);
                if (data.data == null || data.data.Count == 0)
                {
                    return "";
                }
                payCodeMap = new Dictionary<PayCode, string>();
                for (int i = 0; i < data.data.Count; i++)
                {
                    // If two goods share a vip_type, the code of the first one is kept.
                    if (!payCodeMap.ContainsKey(data.data[i].vip_type))
                    {
                        payCodeMap.Add(data.data[i].vip_type, data.data[i].code);
                    }
                }
            }
            // A PayCode with no matching goods returns "", the same as a failed fetch.
            if (payCodeMap.ContainsKey(payCode))
            {
                return payCodeMap[payCode];
            }
            return "";
        }


        /// <summary>
        /// 获取支付
        /// </summary>
        /// <param name="payFrom"></param>
        /// <param name="mCode"></param>
        /// <returns></returns>
        public async Task<object> GetPayOrderMember(OrderFrom OrderFrom, PayFrom payFrom, string mCode)
        {
            var postdata = new
            {
                order_from = (int)OrderFrom,
                pay_from = (int)payFrom,
                m_code = mCode
            };
            // The raw payload is passed back without being interpreted, and the request status is
            // not checked.
            var data = await RestService.HttpPost<object>("/pay/pay-app", postdata, false);
            return data.data;
        }
        /// <summary>
        /// 购买商品
        /// </summary>
        /// <param name="payFrom"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public async Task<object> PayGood(PayFrom payFrom, string orderNo)
        {
            // The channel and order number go in the query string, and the POST has no body.
            var url = string.Format("/pay/pay-goods?pay_from={0}&order_no={1}", (int)payFrom, orderNo);
            var data = await RestService.HttpPost<object>(url, null, false);
            return data.data;
        }
        /// <summary>
        /// 获取商品购买二维码链接
        /// </summary>
        /// <param name="mCode"></param>
        /// <returns></returns>
        public async Task<PayInfoDto> GetGoodsPayInfo(string mCode)
        {
            var postdata = new
            {
                m_code = mCode
            };
            var data = await RestService.HttpPost<PayInfoDto>("/pay/get-goods-pay-info", postdata, false);
            // Returns null when the status shows failure.
            if (data.status)
            {
                return data.data;
            }
            return null;
        }

        /// <summary>
        /// 申请退款
        /// </summary>
        /// <param name="orderno"></param>
        /// <param name="conditionIndex"></param>
        /// <param name="goodIds"></param>
        /// <param name="reason"></param>
        /// <returns></returns>
        public async Task<bool> OrderRefund(string orderno,int conditionIndex, string goodIds, string reason = "")
        {
            var postdata = new
            {
                orderno = orderno,
                goodids = goodIds,
                condition = conditionIndex,
                reason = reason
            };
            // Only the request status is returned; any payload is ignored.
            var data = await RestService.HttpPost<object>("/pay/refund", postdata, false);
            return data.status;
        }

        /// <summary>
        /// 苹果内购，返回值收条
        /// </summary>
        /// <param name="mReceiptData"></param>
        /// <returns></returns>
        public async Task<bool> GetIosPay(string mReceiptData)
        {
            var postdata = new
            {
                receipt_data = mReceiptData
            };
            var data = await RestService.HttpPost<IosReceipt>("/payments/ios-return", postdata, false);
            // There are three outcomes. A failed request gives false. A payload with a non-zero
            // status shows that status's message as a toast and gives false. A successful request
            // with no payload, or with status 0, gives true.
            if (data.status)
            {
                if (data.data != null && data.data.status != 0)
                {
                    TipManager.Instance.Toast(data.data.StatusMessage);
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        #region 首充商品

        /// <summary>
        /// 查询首冲激活状态
        /// </summary>
        /// <returns></returns>
        public async Task<bool> GetIsFirstChargeGot()
        {
            // These two calls go through RestService.Get and Post rather than HttpGet and
            // HttpPost, and they read Result and Success from the response.
            var response = await RestService.Get<bool>("/services/app/Pay/GetIsFirstChargeGot", null);
            return response.Result;
        }

        /// <summary>
        /// 设置首冲激活记录
        /// </summary>
        /// <returns></returns>
        public async Task<bool> SetFirstChargeGot()
        {
            var response = await RestService.Post<Task>("/services/app/Pay/SetUserFirstCharge", null);
            return response.Success;
        }
        #endregion
    }

    /// <summary>
    /// Receipt-check reply as deserialized from the server; status 0 is the success case.
    /// </summary>
    public class IosReceipt
    {
        public object receipt { get; set; }

        public int status { get; set; }
        public string StatusMessage
        {
            get
            {
                var msg = "";
                // Any status not listed here, including other non-zero codes, gets the generic
                // internal-error message.
                switch (status)
                {
                    case 0://成功
                        msg = "支付成功";
                        break;
                    case 21000:
                        msg = "无法解析JSON请求";
                        break;
                    case 21002:
                        msg = "数据类型错误或丢失数据";
                        break;
                    case 21003:
                        msg = "收据无法验证";
                        break;
                    case 21004:
                        msg = "提供的共享密码与帐户的文件共享密码不匹配";
                        break;
                    case 21005:
                        msg = "验证服务器当前不可用";
                        break;
                    case 21006:
                        msg = "iOS6自动订阅";
                        break;
                    case 21007:
                        msg = "此收据来自测试环境，但已发送到生产环境进行验证。将其发送到测试环境";
                        break;
                    case 21008:
                        msg = "此收据来自生产环境，但已发送到测试环境进行验证。将其发送到生产环境";
                        break;
                    case 21010:
                        msg = "收据不合法";
                        break;
                    default:
                        msg = "内部数据访问错误";
                        break;
                }
                return msg;
            }
        }
    }
}
