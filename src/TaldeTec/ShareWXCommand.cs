using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Serialization;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Models;
using uFrame.MVVM.EventDispatcher;
using uFrame.MVVM.CommandSystem;
using uFrame.MVVM.States;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
	/// <summary>
	/// Marker command for the WeChat share; it only carries Sender.
	/// </summary>
	public class  ShareWXCommand : uFrame.MVVM.ViewModels.ViewModelCommand
	{
		
	}
}
