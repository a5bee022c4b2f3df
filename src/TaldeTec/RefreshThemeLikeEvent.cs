/*
 * Event carrying a LoveType and a TypeId; the inherited Serialize writes an empty JSON object, so
 * neither field is included.
 */
using System;
using uFrame.Attributes;
using uFrame.Json;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;



namespace TaldeTec
{
    public class RefreshThemeLikeEvent : RefreshThemeLikeEventBase
    {
	    public LoveType Type;

	    public int TypeId;

        public RefreshThemeLikeEvent()
        {
        }

        #region Constructors

        #endregion
    }
}
