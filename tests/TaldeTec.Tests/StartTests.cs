/*
 * Checks that a fresh app start shows the first-run guide screen within the wait limit.
 */
using Xunit;

namespace TaldeTec.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstRunShowsTheGuide()
        {
            using (var app = new App())
            {
                Assert.True(app.WaitFor("FirstGuideGui", 20), app.Screen);
            }
        }
    }
}
