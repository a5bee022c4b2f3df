/*
 * Adds the mail services to the container after base.Load has registered the email view-model
 * managers and controllers.
 */
using uFrame.IOC;
using uFrame.Kernel;
using Assets.Code.MessageCenter.Services;

namespace TaldeTec
{
    public class EmailLoader : EmailLoaderBase
    {
        public override void Load()
        {
            base.Load();

            this.Container.RegisterService(new EmailServicer());
            this.Container.RegisterService(new MessageService());
            this.Container.RegisterService(new GetMessageService());
        }
    }
}
