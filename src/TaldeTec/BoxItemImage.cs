/*
 * A list item that shows either a box-opening button or an award button above an icon. Awake hooks
 * both buttons through EventTriggerListener, and their click handlers only print a message.
 * SetItemType chooses which button is visible and, for a box, sets the icon to the first entry of
 * Images. SetAwardIcon replaces the icon with any texture. SetItemId and SetCount only store their
 * values.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class BoxItemImage : BoxItemImageBase
    {
        public GameObject BoxBtn;       //开启箱子按钮
        public GameObject AwardBtn;     //开启奖励按钮
        public Image      Icon;         //图片
        public Texture2D[] Images;      //图片


        private int _itemId;
        private int _boxCount;          //盒子数量

        public override void Awake()
        {
            base.Awake();
            EventTriggerListener.Get(BoxBtn).OnClick += BoxBtn_OnClick;
            EventTriggerListener.Get(AwardBtn).OnClick += AwardBtn_OnClick;
        }

        private async void BoxBtn_OnClick(GameObject obj)
        {
            print("箱子点击");
        }

        private void AwardBtn_OnClick(GameObject obj)
        {
            print("奖励点击");
        }
        
        

        public void SetItemId(int id)
        {
            _itemId = id;
        }

       /// <param name="type"> 0 box  1 award</param>
        public void SetItemType(int type)
        {
            // Type 0 shows only BoxBtn and type 1 shows only AwardBtn; any other value hides both
            // and leaves the icon as it was.
            BoxBtn.SetActive(type == 0);
            AwardBtn.SetActive(type == 1);
            if (type==0)
            {
                // Images must hold at least one texture, or this index throws.
                Icon.ChangeImageSprite(Images[0]);
            }
        }
        public void SetAwardIcon(Texture2D texture)
        {
            Icon.ChangeImageSprite(texture);
        }
        public void SetCount(int count)
        {
            _boxCount = count;
        }
    }
}
