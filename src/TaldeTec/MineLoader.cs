/*
 * Registers the mine module with the container. base.Load adds the eight view-model managers and
 * controllers first, and then this override registers eleven service instances, each created here.
 */
using uFrame.IOC;
using uFrame.Kernel;
using Assets.Code.Mine.Services;

namespace TaldeTec
{
  public class MineLoader : MineLoaderBase
  {
    public override void Load()
    {
      // base.Load runs first, so the controllers are registered before any of the services below
      // are added.
      base.Load();
      Container.RegisterService(new UserInfoService());
      Container.RegisterService(new GradeService());
      Container.RegisterService(new UserSignService());
      Container.RegisterService(new GradeExchangeItemService());
      Container.RegisterService(new GradeTaskService());
      Container.RegisterService(new SelfGuideTourService());
      Container.RegisterService(new GoodService());
      Container.RegisterService(new OrderService());
      Container.RegisterService(new LineService());
      Container.RegisterService(new TicketService());
      Container.RegisterService(new RealNameService());
    }
  }
}
