/*
 * Loader subclass that adds nothing to the registrations made by the base Load.
 */
using uFrame.Kernel;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace TaldeTec
{
public class MainpageLoader : MainpageLoaderBase {
	public override void Load()
	{
		base.Load();
	}
}
}
