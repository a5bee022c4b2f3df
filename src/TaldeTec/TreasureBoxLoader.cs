/*
 * Loader that only calls TreasureBoxLoaderBase.Load to do its registrations.
 */
namespace TaldeTec
{
    public class TreasureBoxLoader : TreasureBoxLoaderBase
    {
        public override void Load()
        {
            base.Load();
        }
    }
}
