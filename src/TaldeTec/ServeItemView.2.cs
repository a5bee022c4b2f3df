/*
 * Shows one item's name, intro, browse, love, comment and picture. Its serialized Text and Image
 * fields are filled from a ServeItemViewModel when SetViewModle is called, rather than through
 * bindings.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;
using UniRx;
using FensaBex.Common; 
namespace TaldeTec
{ 
    public class ServeItemView : ServeItemViewBase
    {
	    [SerializeField] private Text _name;
	    [SerializeField] private Text _intro;
	    [SerializeField] private Text _browse;
	    [SerializeField] private Text _love;
	    [SerializeField] private Text _comment;
	    [SerializeField] private Image _bg;

        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel (model);
            
            EventTriggerListener.Get(_bg.gameObject).OnClick += delegate(GameObject o)
            {
            };
        }
        

		public override void Bind ()
		{
			base.Bind ();
		}

		/// <summary>
		/// The values are copied once, so later changes to vm do not reach the labels until this is
		/// called again. Every serialized field must be assigned in the inspector, or this throws.
		/// </summary>
		public void SetViewModle(ServeItemViewModel vm)
		{
			_name.text = vm.Name;
			_intro.text = vm.Intro;
			_browse.text = vm.Browse;
			_love.text = vm.Love;
			_comment.text = vm.Comment;
			UnityUtils.ChangeImageSprite(_bg,vm.ServePicture);
		}
    }
}
