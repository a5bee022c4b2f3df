namespace TaldeTec
{
    /// <summary>
    /// Loader whose Load only calls the base Load, which registers nothing.
    /// </summary>
    public class Un3Loader : Un3LoaderBase
    {
        public override void Load()
        {
            base.Load();
        }
    }
}
