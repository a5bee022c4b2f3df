/*
 * Adds a public Callback delegate, null by default, to its base.
 */
using System;
using TaldeTec;
namespace TaldeTec {
    public class ClickSelectPathEvent : ClickSelectPathEventBase {
        
        public System.Action Callback;
    }
}
