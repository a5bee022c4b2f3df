/*
 * Declares ClickLocalizeEvent, adding nothing to what its base class defines.
 */
using TaldeTec;
namespace TaldeTec {
    public class ClickLocalizeEvent : ClickLocalizeEventBase {
    }
}
