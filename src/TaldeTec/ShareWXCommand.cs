/*
 * A command type with no members; its type alone routes it to ShareWXHandler, which leads
 * ShareMainController to share on PlatformType.WeChat.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
	public class  ShareWXCommand : uFrame.MVVM.ViewModels.ViewModelCommand
	{
		
	}
}
