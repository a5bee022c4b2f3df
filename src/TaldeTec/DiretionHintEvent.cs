using TaldeTec;
namespace TaldeTec {
    public class DiretionHintEvent : DiretionHintEventBase {
        
        /// <summary>
        /// IsOpen is a plain field and is not covered by the base serialization.
        /// </summary>
        public bool IsOpen;
    }
}
