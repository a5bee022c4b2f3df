/*
 * View component for the scenic narrative buttons on the scenic information screen; it keeps the
 * latest information, play time, play days and personal pay strings handed to its four setters.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using FensaBex.Common;
using FensaBex.TaldeTec.View;

namespace TaldeTec
{
    public class ScenicNarrateBtns : ScenicNarrateBtnsBase
    {
	    /// <summary>
	    /// Each holds the last value passed to its setter and is null until then.
	    /// </summary>
	    private string _informationContent;
	    private string _playTimeContent;
	    private string _playDaysContent;
	    private string _personalPay;

	    public override void Awake()
	    {
		    base.Awake();

		    var refs = GetComponent<GameObjectRef>();
	    }

	    public void Info(string str)
	    {
		    _informationContent = str;
	    }
	    
	    public void PlayTime(string str)
	    {
		    _playTimeContent = str;
	    }
	    
	    public void PlayDay(string str)
	    {
		    _playDaysContent = str;
	    }
	    
	    public void PersonalPay(string str)
	    {
		    _personalPay = str;
	    }
    }
}
