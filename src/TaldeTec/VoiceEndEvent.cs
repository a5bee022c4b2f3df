/*
 * Declares VoiceEndEvent, adding nothing to VoiceEndEventBase.
 */
using TaldeTec;
namespace TaldeTec {
    public class VoiceEndEvent : VoiceEndEventBase {
    }
}
