/*
 * A command type with no members; its type alone routes it to ShareQQHandler, which leads
 * ShareMainController to share on PlatformType.QQ.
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
	public class  ShareQQCommand : uFrame.MVVM.ViewModels.ViewModelCommand
	{
		
	}
}
