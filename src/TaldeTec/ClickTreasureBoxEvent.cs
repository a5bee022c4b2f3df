/*
 * Event carrying a box identifier as a plain public field.
 */
using TaldeTec;

namespace TaldeTec
{
    public class ClickTreasureBoxEvent : ClickTreasureBoxEventBase
    {
        public int BoxId;
    }
}
