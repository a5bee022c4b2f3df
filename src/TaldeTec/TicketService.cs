/*
 * Async wrappers over the ticket endpoints, each sending one request through the injected
 * RestService. The read methods return res.data whenever a response exists and fall back to a new
 * empty list or DTO only when the response itself is null. The order and refund methods return
 * true only for a non-null response with status set.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;

namespace TaldeTec
{
  public class TicketService : SystemService
  {
    [Inject]
    public RestService RestService { get; set; }

    public override void Setup()
    {
      base.Setup();
    }

    /// <summary>
    /// 获取我的门票列表
    /// </summary>
    public async Task<List<MyTicketDto>> GetMyTicketList(TicketBookType type, int limit, int page)
    {
      var parameter = new Dictionary<string, string>();
      // Booked sends status=1, UnBooked sends status=0, and any other TicketBookType sends no
      // status filter.
      if (type == TicketBookType.Booked)
      {
        parameter.Add("status", 1 + "");
      }
      if (type == TicketBookType.UnBooked)
      {
        parameter.Add("status", 0 + "");
      }
      var res = await RestService.HttpGet<List<MyTicketDto>>("/ticket/get-user-tickets", parameter);
      return (res != null) ? res.data : new List<MyTicketDto>();
    }

    /// <summary>
    /// 获取门票详情
    /// </summary>
    public async Task<MyTicketInfoDto> GetMyTicketInfo(int id)
    {
      var res = await RestService.HttpGetByKey<MyTicketInfoDto>("/ticket/get-user-ticket-info", "id", id + "");
      return (res != null) ? res.data : new MyTicketInfoDto();
    }

    /// <summary>
    /// 获取门票列表
    /// </summary>
    public async Task<List<TicketInfoDto>> GetTicketList()
    {
      var res = await RestService.HttpGet<List<TicketInfoDto>>("/ticket/list", null, true);
      return (res != null) ? res.data : new List<TicketInfoDto>();
    }

    /// <summary>
    /// 获取票的详情
    /// </summary>
    public async Task<TicketInfoDto> GetTicketInfo(int id)
    {
      // The id is sent under the query key code, not id.
      var res = await RestService.HttpGetByKey<TicketInfoDto>("/ticket/info", "code", id + "");
      return (res != null) ? res.data : new TicketInfoDto();
    }

    /// <summary>
    /// 获取订单中的门票列表
    /// </summary>
    public async Task<List<OrderTicketDto>> GetOrderTicketList()
    {
      // Uses the same /ticket/list path as GetTicketList, but parses the payload as OrderTicketDto
      // and omits the extra null and true arguments.
      var res = await RestService.HttpGet<List<OrderTicketDto>>("/ticket/list");
      return (res != null) ? res.data : new List<OrderTicketDto>();
    }

    /// <summary>
    /// 门票购买
    /// </summary>
    /// <param name="id">资源预约id</param>
    /// <param name="startDate">游玩时间 yyyy-MM-dd</param>
    /// <param name="realNameIds">实名id json字符串 格式如 "realNameIds":[1001,8007]</param>
    /// <param name="buyer">购买人</param>
    /// <param name="mobile">购买人手机号码</param>
    /// <param name="idCardNo">购买人身份证号码</param>
    public async Task<bool> TicketOrder(int id, string startDate, string realNameIds, string buyer, string mobile, string idCardNo)
    {
      Dictionary<string, string> parameter = new Dictionary<string, string>();
      parameter.Add("id", id + "");
      parameter.Add("start_date", startDate);
      parameter.Add("real_name_ids", realNameIds);
      parameter.Add("buyer", buyer);
      parameter.Add("mobile", mobile);
      parameter.Add("id_card_no", idCardNo);
      // Takes the same six parameters as PackageOrder but sends them to /ticket/place-order.
      var res = await RestService.HttpGet<object>("/ticket/place-order", parameter);
      return res != null && res.status;
    }

    public async Task<bool> GetCancelTicket(int id)
    {
      // The payload is read as object and ignored; only a non-null response with status set counts
      // as success.
      var res = await RestService.HttpGetByKey<object>("/ticket/refund-order", "id", id.ToString());
      return res != null && res.status;
    }
  }
}
