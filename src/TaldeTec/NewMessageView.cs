/*
 * Shows the red dot when HaveNewMessaga is called; nothing here hides it again.
 */
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// 新消息提示：有新消息时显示红点
    /// </summary>
    public class NewMessageView : MonoBehaviour
    {
        [SerializeField] private GameObject _redDot;

        public void HaveNewMessaga()
        {
            _redDot.SetActive(true);
        }
    }
}
