/*
 * Groups the callback signatures used across the program, each named after its parameter types.
 * For example, CheckClickTarget.OnHitTarget uses NotifierGoBool, while
 * ETCheckClickTarget.OnHitTarget and SocketHelper.ConnectAction use NotifierBool. The class holds
 * only nested delegate types and has no members of its own.
 */
using System.Threading.Tasks;
using TaldeTec;
using uFrame.MVVM;
using UnityEngine;

namespace FensaBex.Common
{
    public class Delegates
    {
        public delegate void Notifier ();
        public delegate void NotifierPayType (global::TaldeTec.PayType payType);
        /// <summary>
        /// The params modifier lets callers invoke it with a plain argument list.
        /// </summary>
        public delegate void NotifierParamsObject(params object[] args);
        public delegate void NotifierObject(object v);
        public delegate void NotifierGameObjectObjects(GameObject gameObject, params object[] args);
        public delegate void NotifierString(string v);
        public delegate void NotifierBool(bool v);
        public delegate void NotifierInt(int v);
        public delegate void NotifierShort(short v);
        public delegate void NotifierFloat(float v);
        public delegate void NotifierV2(Vector2 v2);
        public delegate void NotifierV3(Vector3 v3);
        public delegate void NotifierBoolBool(bool v1, bool v2);
        public delegate void NotifierGoBool(GameObject obj, bool v2);
        public delegate void NotifierGoInt(GameObject obj, int v);
        public delegate void NotifierIrregularCellInt(IrregularTableViewCell cell, int v);
        public delegate void NotifierGoIntBool(GameObject obj, int v1, bool v2);
        public delegate void NotifierIntInt(int v1, int v2);
        public delegate void NotifierFloatFloat(float v1, float v2);
        public delegate void NotifierStrStr(string v1, string v2);
        public delegate void NotifierStrVT3(string v1, Vector3 v2);
        public delegate void NotifierTexture2D(Texture2D t2d);
        public delegate void NotifierStrTexture2D(string v1, Texture2D t2d);
        public delegate void NotifierBytes(byte[] bytes);

        /// <summary>
        /// This is the only signature here with a result: handlers return a Task&lt;bool&gt; that
        /// callers can await.
        /// </summary>
        public delegate Task<bool> NotifierShare();
    }
}
