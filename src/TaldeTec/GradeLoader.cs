/*
 * Registers the grade module. base.Load first registers its view model managers and controllers,
 * and then AwardServices, GradeRecordServices and UserAwardServices are each registered as a new
 * system service instance.
 */
namespace TaldeTec
{
    using uFrame.Kernel;
    using uFrame.IOC;
    using Assets.Code.Grade.Services;
    using Assets.Code.Grade;
    using UnityEngine;
    public class GradeLoader : GradeLoaderBase
    {
        public override void Load()
        {
            base.Load();
            uFrameKernelExtensions.RegisterService(Container, (ISystemService)new AwardServices());
            uFrameKernelExtensions.RegisterService(Container, (ISystemService)new GradeRecordServices());
            uFrameKernelExtensions.RegisterService(Container, (ISystemService)new UserAwardServices());
        }
    }
}
