using FensaBex.Common;
using uFrame.Kernel;
using uFrame.Json;
using uFrame.MVVM;
using uFrame.Serialization;
using UnityEngine;

namespace TaldeTec
{
public class ResetStartupEvent
{
	    
}
}
