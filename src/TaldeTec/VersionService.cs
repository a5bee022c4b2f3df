/*
 * Service that exposes itself through the static Instance during Setup, and fetches version data
 * with an HTTP GET through the injected RestService.
 */
using System.Threading.Tasks;

namespace TaldeTec
{
    public class VersionService :uFrame.Kernel.SystemService
    {
        public static VersionService Instance;

        [uFrame.IOC.Inject]
        public RestService RestService { get; set; }

        public override void Setup()
        {
            base.Setup();
            // Instance stays null until Setup runs, and a later Setup on another instance replaces
            // it.
            Instance = this;
        }

        public async Task<VersionDto> GetVersion()
        {
            RestResult<VersionDto> result = await RestService.HttpGet<VersionDto>("/index/version");
            // Returns null both when no result comes back and when its status is false.
            if (result != null && result.status)
            {
                return result.data;
            }
            else {
                return null;
            }
        }
    }
}
