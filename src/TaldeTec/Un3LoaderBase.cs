namespace TaldeTec
{

    /// <summary>
    /// System loader whose Load is empty, so it adds nothing to the container.
    /// </summary>
    public class Un3LoaderBase : uFrame.Kernel.SystemLoader
    {

        public override void Load()
        {
        }

    }
}
