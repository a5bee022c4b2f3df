/*
 * Declares the push service; its Setup only runs the base setup.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using Newtonsoft.Json;

namespace TaldeTec
{
    public class JPushService : JPushServiceBase
    {
        public override void Setup()
        {
            base.Setup();
        }
    }
}
