using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using TaldeTec.Utility;
using Newtonsoft.Json;
using TaldeTec.RestApis;

namespace TaldeTec
{
    /// <summary>
    /// Push handling comes from the base class. Setup adds nothing.
    /// </summary>
    public class JPushService : JPushServiceBase
    {
        public override void Setup()
        {
            base.Setup();
        }
    }
}
