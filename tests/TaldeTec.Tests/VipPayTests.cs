/*
 * Checks that a user with no trial places left is shown the gold membership offer, that unpaid
 * orders by either payment choice leave it locked, and that the offer returns when the main tab is
 * opened again.
 */
using Xunit;

namespace TaldeTec.Tests
{
    public class VipPayTests
    {
        [Fact]
        public void SpentTrialOpensVipAndAnUnpaidOrderKeepsTheLock()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                // Set before login, this count makes the main tab report zero places left and open
                // the offer.
                backend.Server.Store.Data("GET /user/get-user-status")["place_trigger_num"] = 3;
                ShopSteps.LogInAndPickCity(app, backend);
                app.Do("click MainFooter(Clone)/_footerBtns/Main");
                Assert.True(app.WaitFor("当前剩余可体验0个景点", 5), app.Screen);
                Assert.Contains("Price  \"¥68\"", app.Screen);

                app.Do("click VipInterestsGui/GoldBtn");
                Assert.True(app.WaitFor("鼓浪屿黄金会员", 5), app.Screen);
                app.Do("click PayGui/WxOnClick");
                app.Do("click PayGui/MemberBtn");
                Assert.True(app.WaitFor("支付错误", 5), app.Screen);
                // The Wx choice sends pay_from 2 and the Ali choice sends pay_from 1, both with
                // the same member code.
                Assert.Contains("POST /api/pay/pay-app {\"order_from\":1,\"pay_from\":2,\"m_code\":\"GLY_VIP_GOLD\"}", backend.Console);
                App.LetClickGuardPass();
                app.Do("click PayGui/AliOnClick");
                app.Do("click PayGui/MemberBtn");
                app.Do("wait 1");
                Assert.Contains("POST /api/pay/pay-app {\"order_from\":1,\"pay_from\":1,\"m_code\":\"GLY_VIP_GOLD\"}", backend.Console);
                Assert.Contains("支付错误", app.Screen);

                app.Do("click PayGui/Header/GuiHeader(Clone)/_backBtnGo");
                app.Do("click VipInterestsGui/CloseBg");
                Assert.True(app.WaitFor("MainFooter", 5), app.Screen);
                Assert.DoesNotContain("VipInterestsGui", app.Screen);
                App.LetClickGuardPass();
                app.Do("click MainFooter(Clone)/_footerBtns/Main");
                // Closing the offer unlocks nothing: the next click on the main tab opens it
                // again.
                Assert.True(app.WaitFor("VipInterestsGui", 5), app.Screen);
            }
        }
    }
}
