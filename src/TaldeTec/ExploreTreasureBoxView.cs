/*
 * Concrete treasure-box view whose initialization and binding only call the base class versions.
 */
namespace TaldeTec
{
    public class ExploreTreasureBoxView : ExploreTreasureBoxViewBase
    {
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }
    }
}
