/*
 * Takes the first self-guide package to the order form. It checks the total, the request sent, the
 * order list and a cancellation, plus the bulk enquiry offered when the quantity is too large.
 * OpenPlaceOrder is the shared path from the ScenicSpot tab to the order form; each test starts it
 * logged in with a city picked.
 */
using Xunit;

namespace TaldeTec.Tests
{
    public class OrderTests
    {
        static void OpenPlaceOrder(App app)
        {
            app.Do("click MainFooter(Clone)/_footerBtns/ScenicSpot");
            app.Do("click SelfGuidedTourGui/SetMealBtn");
            Assert.True(app.WaitFor("鼓浪屿自助导览套餐", 5), app.Screen);
            app.Do("click PackageGuideGui/KownBtn");
            app.Do("click SelfGuidePackageGui/WaterFlowView/WaterfallTableView/ScrollRect/Content/Flow0/SelfGuidePackgeItem(Clone)");
            Assert.True(app.WaitFor("SelfGuideDetailGui", 5), app.Screen);
            app.Do("click SelfGuideDetailGui/bottomView/BuyBtn");
            Assert.True(app.WaitFor("日光岩门票", 5), app.Screen);
        }

        [Fact]
        public void PlacedOrderGoesToPayAndIsListedAndCancelled()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                ShopSteps.LogInAndPickCity(app, backend);
                OpenPlaceOrder(app);
                // One press of the add button makes the quantity 2, and the total reads ¥79.8,
                // which is ¥39.9 each. Adding the extra puts ¥50 on top, giving ¥129.8.
                app.Do("click PlaceOrderGui/PackageNumInput/addBtnGo");
                Assert.True(app.WaitFor("TotalMoney  \"¥79.8\"", 2), app.Screen);
                app.Do("toggle PlaceOrderGui/ExtraView/ItemTemplate(Clone)/IsAddToggle on");
                Assert.True(app.WaitFor("TotalMoney  \"¥129.8\"", 2), app.Screen);
                app.Do("click PlaceOrderGui/Submit");
                Assert.True(app.WaitFor("PayGui", 5), app.Screen);
                Assert.Contains("Price  \"¥129.8\"", app.Do("screen PayGui"));
                // goods is itself a JSON string inside the body, hence the escaped quotes. It
                // holds id 1 with num 2 from the quantity, and a second entry, also id 1, with num
                // 1.
                Assert.Contains("POST /api/order/place-order {\"goods\":\"[{\\\"id\\\":1,\\\"num\\\":2},{\\\"id\\\":1,\\\"num\\\":1}]\"", backend.Console);
                app.Do("click PayGui/Header/GuiHeader(Clone)/_backBtnGo");
                app.Do("click newShowpop1/cancleBtn");
                app.Do("click PlaceOrderGui/Header/GuiHeader(Clone)/_backBtnGo");
                app.Do("click SelfGuideDetailGui/Header/GuiHeader(Clone)/_backBtnGo");
                app.Do("click SelfGuidePackageGui/Header/GuiHeader(Clone)/_backBtnGo");

                ShopSteps.OpenMine(app);
                app.Do("click MineOrderFrame/Order");
                // The list first shows one order. NonRate has none and shows the empty tip, and
                // ReadyToPay lists only the other order.
                Assert.True(app.WaitFor("GLY202611281415000001", 5), app.Screen);
                app.Do("click SelfGuideOrderGui/NonRate");
                Assert.True(app.WaitFor("nullTipGo", 5), app.Screen);
                app.Do("click SelfGuideOrderGui/ReadyToPay");
                Assert.True(app.WaitFor("GLY202612120930000002", 5), app.Screen);
                Assert.DoesNotContain("GLY202611281415000001", app.Screen);
                app.Do("click SelfGuideOrderGui/ScrollView/IrregularTableView/Content/SelfGuideOrderItem(Clone)");
                // The unpaid order's form shows 3, matching the 2 packages plus 1 extra. It must
                // have no refund or review button.
                Assert.True(app.WaitFor("OrderSum  \"3\"", 5), app.Screen);
                var form = app.Do("screen OrderFormGui");
                Assert.Contains("Status  \"待付款\"", form);
                Assert.DoesNotContain("\n  RefundBtn", form);
                Assert.DoesNotContain("\n  AppraisalsBtn", form);
                app.Do("click OrderFormGui/CancelPaymentBtn");
                app.Do("click newShowpop1/okBtn");
                // Confirming the cancellation changes the status to 已关闭 (closed).
                Assert.True(app.WaitFor("Status  \"已关闭\"", 5), app.Screen);
            }
        }

        [Fact]
        public void BulkEnquiryNeedsEveryFieldAndIsSent()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                ShopSteps.LogInAndPickCity(app, backend);
                OpenPlaceOrder(app);
                // 60 is over 50, so Submit brings the 购买数量超过50 notice instead of an order. The
                // notice's OK leads on to the enquiry page.
                app.Do("type PlaceOrderGui/PackageNumInput/numInput 60");
                app.Do("click PlaceOrderGui/Submit");
                Assert.True(app.WaitFor("购买数量超过50", 2), app.Screen);
                app.Do("click newShowpop1/okBtn");
                Assert.True(app.WaitFor("提交需求", 5), app.Screen);
                app.Do("click OtherPackageGui/BuyBtn");
                Assert.True(app.WaitFor("BusinessRequireGui", 5), app.Screen);
                app.Do("type BusinessRequireGui/BuyerInput 王经理");
                app.Do("type BusinessRequireGui/PhoneInput 13800000009");
                app.Do("type BusinessRequireGui/RequireInput 团建80人一日游");
                app.Do("click BusinessRequireGui/Submit");
                // With the company name still empty, the form is refused with 企业名称不能为空. Once the
                // name is typed, the enquiry is sent.
                Assert.True(app.WaitFor("企业名称不能为空", 2), app.Screen);
                App.LetClickGuardPass();
                app.Do("type BusinessRequireGui/NameInput 鹭岛科技");
                app.Do("click BusinessRequireGui/Submit");
                Assert.True(app.WaitFor("提交成功", 5), app.Screen);
                // The form is sent as a query string; the check covers it from business_name up to
                // the purchaser field.
                Assert.Contains("POST /api/goods/demands-save?business_name=%E9%B9%AD%E5%B2%9B%E7%A7%91%E6%8A%80&purchaser=", backend.Console);
                Assert.DoesNotContain("BusinessRequireGui", app.Screen);
            }
        }
    }
}
