/*
 * Plain holder pairing a string key with a screen.
 */
namespace FensaBex.Common
{
    public class BaseGuiStack
    {
        public string key;
        public BaseGui baseGui;
    }
}
