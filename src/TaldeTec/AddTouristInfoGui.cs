/*
 * Lets the user choose tourists from the real-name records of an AddTouristCtrl and hands the
 * choice back by event. SetArgs makes a new controller and builds the UI once. OnInitDataStart
 * awaits the controller's load, then RefreshMainUI fills the list. The add page and each list row
 * share that controller, and the add page calls RefreshMainUI after a save.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using FensaBex.UFrameComponent;
using UnityEngine;
using System.Collections.Generic;

namespace TaldeTec
{
    public class AddTouristInfoGui : BaseGui
    {
        GameObject nullTouristView;
        GameObject selectTourist;
        ItemList   itemList;

        AddTouristCtrl   addTouristCtrl;

        AddTouristPage  addTouristPage;
        EditTouristPage editTouristPage;

        List<RealNameDto> realNameDtos;

        int TouristNum;

        bool uiInited;
       
        
        public override void Init()
        {
            base.Init();
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // With no argument TouristNum keeps its last value, which is 0 the first time; an
            // argument that is not a boxed int makes the unboxing cast throw.
            if (args.Length > 0)
            {
                TouristNum = (int) args[0];
            }
            addTouristCtrl = new AddTouristCtrl(TouristNum);
            // The controller is replaced on every SetArgs, but the UI and its click handlers are
            // built only once per instance.
            if (!uiInited)
            {
                uiInited = true;
                GameObjectRef refs = GetComponent<GameObjectRef>();
                InitUI(refs);
            }
        }

        public override async void OnInitDataStart()
        {
            await addTouristCtrl.LoadDate();
            base.OnInitDataStart();
            RefreshMainUI();
        }

        async void InitUI(GameObjectRef refs)
        {
            GuiHeader guiHeader = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform, true, true);
            guiHeader.Init(this, "添加游客",GuiHeader.BackType.Normal);

            nullTouristView = refs["NullTourist"];
            selectTourist = refs["SelectTourist"];
            itemList = refs["TouristList"].GetComponent<ItemList>();

            addTouristPage = refs["AddTouristPage"].GetComponent<AddTouristPage>();
            // The field is read at click time, so the page gets the controller from the latest
            // SetArgs rather than the first one.
            EventTriggerListener.Get(refs["AddNewTouristBtn"]).OnClick += (o)=> { addTouristPage.OpenPage(this,addTouristCtrl); };
            EventTriggerListener.Get(refs["Complete"]).OnClick += CompleteSelect;
        }

        public void RefreshMainUI()
        {
            // Scale, not active state, switches the views: with no records the empty placeholder
            // shows, otherwise the selection panel does. These fields are set after an await in
            // InitUI, and that await must have finished before this runs.
            nullTouristView.transform.localScale = addTouristCtrl.realNameDtoList.Count==0?Vector3.one:Vector3.zero;
            selectTourist.transform.localScale = addTouristCtrl.realNameDtoList.Count==0?Vector3.zero:Vector3.one;
            
            itemList.Reset();
            for (int i = 0; i < addTouristCtrl.realNameDtoList.Count; i++)
            {
                itemList.RefreshData(i, addTouristCtrl.realNameDtoList[i], (index,data,obj) =>
                {
                    obj.GetComponent<TouristInfoItem>().SetData(data,addTouristCtrl);
                });
            }
        }

        void CompleteSelect(GameObject obj)
        {
            Publish(new CompleteSelectEvent() {realNameDtos = addTouristCtrl.selectRealNameList});
            GuiManager.Instance.Close(this);
        }
    }

    public class CompleteSelectEvent
    {
        public List<RealNameDto> realNameDtos;
    }
}
