/*
 * Fetches sign-in status and submits sign-ins through RestService's Get and Post, whose results
 * expose Success and Result. Any unsuccessful call yields a new, default UserSignDto instead of
 * null.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using System.Threading.Tasks;

namespace TaldeTec
{
  public class UserSignService : SystemService
  {
    [Inject]
    public RestService RestService { get; set; }

    public async Task<UserSignDto> GetUserGrade()
    {
      var res = await RestService.Get<UserSignDto>("/services/app/UserSign/GetUserSign", null);
      if (!res.Success)
      {
        return new UserSignDto();
      }
      return res.Result;
    }
    
    public async Task<UserSignDto> SignIn()
    {
      var res = await RestService.Post<UserSignDto>("/services/app/UserSign/SignIn", null);
      if (!res.Success)
      {
        return new UserSignDto();
      }
      return res.Result;
    }
  }
}
