/*
 * Forwards Unity's collision enter, stay and exit events to three string callbacks, passing the
 * other collider's name. Nothing is forwarded until EnableCollsion is set true. When collisionName
 * is null or empty, every collision is reported. Otherwise only colliders with exactly that name
 * are reported.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UniRx;

namespace FensaBex.Common
{
    /// <summary>
    /// 碰撞体物体
    /// </summary>
    public class CollisionObject : MonoBehaviour {

        public string collisionName;//碰撞的名字
        public Delegates.NotifierString EnterCallBack;
        public Delegates.NotifierString StayCallBack;
        public Delegates.NotifierString ExitCallBack;

        /// <summary>
        /// Starts false, so a freshly added component reports nothing until a caller enables it.
        /// </summary>
        private bool enableCollsion = false;
        public bool EnableCollsion
        {
            get
            {
                return enableCollsion;
            }
            set
            {
                enableCollsion = value;
            }
        }

        void Start()
        {
        }

        // 判断碰撞是否存在
        private bool hasCollsion()
        {
            // An empty name means no filter, and the handlers then pass every collider through.
            return !String.IsNullOrEmpty(collisionName);
        }

        void OnCollisionEnter(Collision collision)
        {
            if (!enableCollsion)
            {
                return;
            }
            if (hasCollsion()) //存在碰撞名
            {
                // Example: with collisionName "Ball", a collider named "Ball" fires EnterCallBack
                // while one named "Wall" is dropped.
                if (collision.collider.name == collisionName && EnterCallBack != null)
                {
                    EnterCallBack(collision.collider.name);
                }
            }
            else
            {
                if (EnterCallBack != null)
                {
                    EnterCallBack(collision.collider.name);
                }
            }
        }

        void OnCollisionExit(Collision collision)
        {
            if (!enableCollsion)
            {
                return;
            }
            if (hasCollsion()) //存在碰撞名
            {
                if (collision.collider.name == collisionName && ExitCallBack != null)
                {
                    ExitCallBack(collision.collider.name);
                }
            }
            else
            {
                if (ExitCallBack != null)
                {
                    ExitCallBack(collision.collider.name);
                }
            }
        }

        /// <summary>
        /// Unity calls this every physics step while contact lasts, so StayCallBack can fire many
        /// times for one contact.
        /// </summary>
        void OnCollisionStay(Collision collision)
        {
            if (!enableCollsion)
            {
                return;
            }
            if (hasCollsion()) //存在碰撞名
            {
                if (collision.collider.name == collisionName && StayCallBack != null)
                {
                    StayCallBack(collision.collider.name);
                }
            }
            else
            {
                if (StayCallBack != null)
                {
                    StayCallBack(collision.collider.name);
                }
            }
        }
    }
}
