/*
 * Opens a package's picture-and-text detail from the Mine tab. It checks that an image in one
 * goods row's carousel opens full screen and closes on a tap of its background.
 */
using Xunit;

namespace TaldeTec.Tests
{
    public class MediaTests
    {
        [Fact]
        public void AnImageOfAPackagesCarouselOpensFullScreen()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                PlaceDetailsTests.OpenMap(app, backend);
                app.Do("click MainFooter(Clone)/_footerBtns/Mine");
                Assert.True(app.WaitFor("MineToolFrame", 5), app.Screen);
                app.Do("click MineToolFrame/TourUse");
                Assert.True(app.WaitFor("SelfGuideTourRecordItem", 5), app.Screen);
                app.Do("click SelfGuideTourRecordItem(Clone)/detailBtnGo");
                // Each good of the package is a row with its own carousel of pictures.
                Assert.True(app.WaitFor("钢琴博物馆讲解", 5), app.Screen);
                // The console log shows that the app fetched a row's picture from the server's
                // images path.
                Assert.Contains("GET /images/place3.png", backend.Console);

                app.Do("click SelfGuideImageTextGui/ItemList/ItemTemplate(Clone)[1]/carousel/TheCarousel/ContentItemlist/ItemTemplate(Clone)");
                Assert.True(app.WaitFor("ImageShowGui", 5), app.Screen);
                // Tapping the background closes the viewer, and the detail page (图文详情) is showing
                // again.
                app.Do("click ImageShowGui/Bg");
                Assert.DoesNotContain("ImageShowGui", app.Screen);
                Assert.Contains("图文详情", app.Screen);
            }
        }
    }
}
