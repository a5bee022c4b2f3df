/*
 * Base for map point popups: Init caches the click-check component and hides the object, SetData
 * shows it again, and Close hides it. Subclasses fill in their content first and call the base
 * SetData last.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using FensaBex.Common;
using TaldeTec;

namespace FensaBex.TaldeTec.View
{
	public class PoiBaseView : uFrameComponent {
        public ETCheckClickTarget EtCheckClickTarget { get; set; }

        public PlaceType PlaceType { protected get; set; }

        //不发消息
        public bool NoneClick { protected get; set; }

        public virtual void Init(GameObjectRef refs)
        {
            EtCheckClickTarget = GetComponent<ETCheckClickTarget>();
            Close();
        }

        /// <summary>
        /// Activating here is the last step of each subclass SetData, so a popup whose data is
        /// rejected stays hidden.
        /// </summary>
        public override void SetData(object[] parameter)
        {
            gameObject.SetActive(true);
        }

        public void Close()
        {
            gameObject.SetActive(false);
        }
    }
}
