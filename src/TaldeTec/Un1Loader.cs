/*
 * Loader whose Load only calls the base Load, which registers nothing.
 */
namespace TaldeTec
{
    public class Un1Loader : Un1LoaderBase
    {
        public override void Load()
        {
            base.Load();
        }
    }
}
