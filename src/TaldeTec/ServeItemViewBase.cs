/*
 * Base view for one item bound to a ServeItemViewModel. It exposes six inspector fields (comment,
 * intro, name, picture, browse and love), which InitializeViewModel copies onto the matching model
 * properties. Bind adds no bindings of its own, so displaying the values is left to the subclass.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;
using UniRx;
using uFrame.MVVM.Bindings;
using UnityEngine.Serialization;
namespace TaldeTec
{
    public class ServeItemViewBase : uFrame.MVVM.Views.ViewBase 
    {
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public string _Comment;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _Intro;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public string _Name;
        
        /// <summary>
        /// Goes to the model's ServePicture, which ServeItemView later turns into the background
        /// sprite.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public UnityEngine.Texture2D _ServePicture;
        
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public string _Browse;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public string _Love;
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(ServeItemViewModel);
            }
        }
        
        public ServeItemViewModel ServeItem
        {
            get
            {
                // Throws if the bound model is of another type, and gives null before any model is
                // bound.
                return ((ServeItemViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            // The base runs first. Then every inspector value, including empty or null ones,
            // overwrites the matching model property, so inspector values replace whatever the
            // model held.
            base.InitializeViewModel(model);
            ((ServeItemViewModel)(model)).Comment = _Comment;
            ((ServeItemViewModel)(model)).Intro = _Intro;
            ((ServeItemViewModel)(model)).Name = _Name;
            ((ServeItemViewModel)(model)).ServePicture = _ServePicture;
            ((ServeItemViewModel)(model)).Browse = _Browse;
            ((ServeItemViewModel)(model)).Love = _Love;
        }
        
        public override void Bind()
        {
            base.Bind();
        }
    }
}
