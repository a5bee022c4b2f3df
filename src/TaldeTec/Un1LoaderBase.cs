namespace TaldeTec
{

    /// <summary>
    /// System loader whose Load is empty, so it registers nothing.
    /// </summary>
    public class Un1LoaderBase : uFrame.Kernel.SystemLoader
    {

        public override void Load()
        {
        }

    }
}
