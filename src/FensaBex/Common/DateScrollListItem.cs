/*
 * A picker item that checks its vertical distance to the center marker every frame. Within 25
 * units it claims the selection on its DateScrollList and is drawn larger and darker. Between 25
 * and 60 units it goes back to normal size and gray, and beyond 60 it keeps whatever look it last
 * had.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FensaBex.Common
{
    /// <summary>
    /// 气泡实例
    /// </summary>
    public class DateScrollListItem : MonoBehaviour
    {
        // 参考点
        public Transform mTarget;
        // 文字组件
        private Text mText;
        // 数值
        public int mValue;
        public DateScrollList DateScrollList;
        // 大小渐变参数
        [Range(1f, 2f)] public float mSize = 1f;
        // 气泡激活时颜色
        Color mBlack = new Color(0.24444444f, 0.24444444f, 0.24444444f);
        // 气泡非激活时颜色
        Color mGray = new Color(0.64f, 0.64f, 0.64f);

        void Awake()
        {
            mText = GetComponent<Text>();
        }

        void Update()
        {
            // 当前气泡位置与参考位置的距离差
            float dis = Mathf.Abs(mTarget.position.y - transform.position.y);
            // 距离差大小决定气泡大小，颜色
            if (dis <= 60f)
            {
                if (dis < 25f)
                {
                    // This runs every frame while the item is centered; SetObj ignores repeats of
                    // the same object.
                    DateScrollList.SetObj(gameObject, mValue);
                    transform.localScale = new Vector3(1.3f, 1.3f, 1f);
                    mText.color = mBlack;
                }
                else
                {
                    ChangeObj(dis);
                }
            }
        }

        private void ChangeObj(float n)
        {
            mText.color = mGray;
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }
}
