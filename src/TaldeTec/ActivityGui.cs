/*
 * Hosts a tabbed activity panel. Toggles at child positions 0, 1 and 2 under Btns open the common
 * task, share and invite sub-panels through GuiManager, parent them under Activities and slide a
 * marker to the chosen tab. SetArgs picks the starting tab from a one-based argument, either by
 * switching toggles, whose change events drive UpdateView, or by calling UpdateView directly.
 * prevGui holds the one open sub-panel so each switch closes the previous one, and Init must run
 * before SetArgs because both use the transforms it looks up.
 */
using FensaBex.Common;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
namespace TaldeTec
{
public class ActivityGui : BaseGui
{       
    GameObject backBtn;
    Transform parentTrans;
    Transform selectImg;
    GradeTaskType defaultIndex;
    private BaseGui prevGui;
    Transform parent;
    public override void Init()
    {
        base.Init();
        GameObjectRef objRef = transform.GetComponent<GameObjectRef>();
        parentTrans = objRef["Btns"].transform;
        parent = objRef["Activities"].transform;
        backBtn = objRef["BackBtn"].gameObject;                         
        selectImg = objRef["SelectImg"].transform;
        EventTriggerListener.Get(backBtn).OnClick += OnClickBack;
        InitToggle();
    }
    private void InitToggle()
    {
        for (int i=0;i< parentTrans.childCount;i++)
        {
            if (parentTrans.GetChild(i).GetComponent<Toggle>()!=null)
            {
                ToggleListener(i, parentTrans.GetChild(i).GetComponent<Toggle>());
            }
        }
    }
    /// <summary>
    /// Listeners are chosen by child position, not by toggle count, so a toggle at position 3 or
    /// beyond gets no listener.
    /// </summary>
    private void ToggleListener(int n,Toggle toggle)
    {
        switch (n)
        {
            case 0:
                toggle.onValueChanged.AddListener(Toggle1);
                break;
            case 1:
                toggle.onValueChanged.AddListener(Toggle2);
                break;
            case 2:
                toggle.onValueChanged.AddListener(Toggle3);
                break;
        }
    }
    private async void Toggle1(bool ison)
    {
        if (ison)
        { 
            // Remembered so SetArgs can tell whether the requested tab is already the current one.
            defaultIndex = GradeTaskType.CommonTask;
            await UpdateView(defaultIndex);    
        }        
    }
    private async void Toggle2(bool ison)
    {        
        if (ison)
        {
            defaultIndex= GradeTaskType.Share;
            await UpdateView(defaultIndex);           
        }
    }
    private async void Toggle3(bool ison)
    {
        if (ison)
        {
            defaultIndex = GradeTaskType.Invite;
            await UpdateView(defaultIndex);
        }
    }
    public async override void SetArgs()
    {        
        base.SetArgs();                
        if (args.Length!=0)
        {
            // Arguments are one-based: "2" yields index 1, the toggle at child position 1.
            int index = int.Parse(args[0].ToString())-1;

            // Unity's Toggle raises onValueChanged only when isOn actually changes, so
            // re-selecting the current tab would not reach UpdateView; it is called directly here.
            if (index == (int)defaultIndex)
            {
                SetDefaultTog(index);
                await UpdateView((GradeTaskType)index);
            }
            else
            {
                SetDefaultTog(index);
            }
        }
        else
        {
            // With no arguments index 3 is requested, which turns off the toggles at positions 0
            // to 2 and so opens no panel through them.
            SetDefaultTog(3);
        }
    }
    public override void Cleanup()
    {        
        base.Cleanup();
        EventTriggerListener.Get(backBtn).OnClick -= OnClickBack;   
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
    }
   
    private async Task UpdateView(GradeTaskType arg1)
    {
        // Negative values open nothing and leave the current panel in place.
        if (arg1 < 0)
            return;
        // The previous panel is closed before the await, so the old tab disappears while the new
        // one loads.
        if (prevGui != null)
        {
            prevGui.Close();
            prevGui = null;
        }
        BaseGui gui = null;
        switch (arg1)
        {            
            case GradeTaskType.CommonTask:
                gui = await GuiManager.Instance.OpenAsync<ActivityCommonTaskGui>();
                break;
            case GradeTaskType.Share:
                gui = await GuiManager.Instance.OpenAsync<ActivityShareGui>();
                break;
            case GradeTaskType.Invite:
                gui = await GuiManager.Instance.OpenAsync<ActivityInviteGui>();
                break;
        }
        if (gui != null)
        {
            // Passing false keeps the panel's local layout when it moves under the Activities
            // container; last sibling draws it on top.
            gui.gameObject.transform.SetParent(parent, false);
            gui.gameObject.transform.SetAsLastSibling();
            // DOTween slides the marker over 0.3 seconds to the x of the tab button whose child
            // position equals the enum value.
            selectImg.DOLocalMoveX(parentTrans.GetChild((int)arg1).transform.localPosition.x, 0.3f);
            // A panel that another tab opened while this one loaded is closed too.
            if (prevGui != null && prevGui != gui)
                prevGui.Close();
            prevGui = gui;
        }
    }

    private void SetDefaultTog(int index)
    {
        for (int i = 0; i< parentTrans.childCount; i++)
        {
            if (parentTrans.GetChild(i).GetComponent<Toggle>() != null)
            {
                parentTrans.GetChild(i).GetComponent<Toggle>().isOn = i == index;
            }
        }
    }

    private void OnClickBack(GameObject obj)
    {
        if (obj == backBtn)
        {
            GuiManager.Instance.Close(this);
        }
    }
   
}
}
