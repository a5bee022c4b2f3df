/*
 * Event with PlaceId and RouteId; the inherited Serialize writes an empty JSON object, omitting
 * both ids.
 */
using uFrame.Attributes;
using uFrame.Json;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;



namespace TaldeTec
{
    public class ClickExplorEvent : ClickExplorEventBase
    {
	    public int PlaceId;

	    public int RouteId;
        public ClickExplorEvent()
        {
        }

        #region Constructors

        #endregion
    }
}
