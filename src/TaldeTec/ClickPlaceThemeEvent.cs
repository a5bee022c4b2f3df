/*
 * Event carrying PlaceId; the inherited Serialize writes an empty JSON object and Deserialize
 * reads nothing, so PlaceId stays out of JSON.
 */
using uFrame.Attributes;
using uFrame.Json;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;



namespace TaldeTec
{
    public class ClickPlaceThemeEvent : ClickPlaceThemeEventBase
    {
	    public int PlaceId;
        public ClickPlaceThemeEvent()
        {
        }

        #region Constructors

        #endregion
    }
}
