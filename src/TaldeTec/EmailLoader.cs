using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class EmailLoader : EmailLoaderBase
    {
        public override void Load()
        {
            base.Load();

            this.Container.RegisterService(new EmailServicer());
        }
    }
}
