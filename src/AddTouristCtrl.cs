/*
 * Keeps a list of real-name tourist records fetched through a RealNameService resolved from the
 * container, plus a selection that is capped at the number given to the constructor.
 * AddSelectTourist and RemoveTourist change the selection and report whether room is left.
 * AddTouristInfo and DelRealNameInfoById call the service and, only on success, refetch the full
 * list through LoadDate so that realNameDtoList stays current. GetRealNameInfoById searches only
 * that cached list, which stays null until LoadDate has finished once.
 */
using System.Collections.Generic;
using FensaBex.Common;
using TaldeTec;
using uFrame.Kernel;
using UnityEngine;


public class AddTouristCtrl
{
    private RealNameService realNameService;
    public List<RealNameDto> realNameDtoList;
    public List<RealNameDto> selectRealNameList;
    /// <summary>
    /// Upper limit on selected tourists; both selection methods compare the count against it.
    /// </summary>
    private int touristsNum = 0;

    public AddTouristCtrl( int num)
    {
        touristsNum = num;
        realNameService = uFrameKernel.Container.Resolve<RealNameService>();
        selectRealNameList = new List<RealNameDto>();

    }

    /// <summary>
    /// Adds only while the count is below the cap; otherwise it shows a toast and leaves the list
    /// unchanged. The same entry can be added twice. It returns false once the count equals the
    /// cap, so with a cap of 2 the first add returns true and the second returns false.
    /// </summary>
    public bool AddSelectTourist(RealNameDto realNameDto)
    {
        
        if (selectRealNameList.Count < touristsNum)
        {
            selectRealNameList.Add(realNameDto);
        }
        else
        {
            TipManager.Instance.Toast("游客信息已满");
        }

        return selectRealNameList.Count == touristsNum ? false : true;
    }

    public bool RemoveTourist(RealNameDto realNameDto)
    {
        selectRealNameList.Remove(realNameDto);
        return selectRealNameList.Count == touristsNum ? false : true;
    }

    public async System.Threading.Tasks.Task<List<RealNameDto>> LoadDate()
    {
        realNameDtoList =await realNameService.GetRealNameInfoList();
        return realNameDtoList;
    }
    /// <summary>
    /// Saves a new record, then reloads the whole list, so the returned status is known only after
    /// both awaits finish.
    /// </summary>
    public async System.Threading.Tasks.Task<bool> AddTouristInfo(string name, string  num, int type = 1)
    {
        bool  status = await realNameService.SaveRealNameInfo(name, type, num);

        if (status)
        {
            await LoadDate();
        }

        return status;
    }

    public async System.Threading.Tasks.Task<bool> DelRealNameInfoById(int id)
    {
        bool status = await realNameService.DelRealNameInfoById(id);
        if (status)
        {

            await LoadDate();
        }

        return status;
    }



    /// <summary>
    /// Linear search that returns the first record with a matching id, or null when none matches.
    /// </summary>
    public  RealNameDto GetRealNameInfoById(int id)
    {
        foreach (var data in realNameDtoList)
        {
            if (data.id == id)
            {
                return data;
            }
        }

        return null;
    }










}
