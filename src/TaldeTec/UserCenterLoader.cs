/*
 * Runs the base registrations for the user-center controllers first, then registers new
 * UserInfoService and VersionService instances.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class UserCenterLoader : UserCenterLoaderBase
    {
        public override void Load()
        {
            base.Load();
            Container.RegisterService(new UserInfoService());
            Container.RegisterService(new VersionService());
        }
    }
}
