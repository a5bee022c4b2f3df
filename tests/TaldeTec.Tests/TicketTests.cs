/*
 * Books a visit on a received package end to end. ShopSteps logs in a new user and picks the city.
 * The test books tomorrow for one tourist chosen from the real-name list, then opens the booking's
 * check page and cancels it. Last, it opens the package's own page and checks its gift share
 * screen. Every step is checked against the screen, and the reservation is also checked against
 * the request line in the server's log.
 */
using System;
using Xunit;

namespace TaldeTec.Tests
{
    public class TicketTests
    {
        [Fact]
        public void PackageVisitBookedWithATouristThenCheckedAndCancelled()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                ShopSteps.LogInAndPickCity(app, backend);
                Assert.True(app.WaitFor("UserPackageBtn", 5), app.Screen);
                app.Do("click PackageGuideGui/UserPackageBtn");
                Assert.True(app.WaitFor("reservedBtnGo", 5), app.Screen);
                app.Do("click ReceivePackageGui/GuideClickBg");
                app.Do("click ReceivePackageGui/ScrollView/IrregularTableView/Content/ReceivePackageItem(Clone)/reservedBtnGo");
                Assert.True(app.WaitFor("日光岩景区门票", 5), app.Screen);
                app.Do("click BookingTicketGui/Guide");
                app.Do("click BookingTicketGui/ConfirmBtn");
                // Confirming with no tourist picked is refused with the count of tourists needed.
                Assert.True(app.WaitFor("需要1名游客信息", 2), app.Screen);

                app.Do("click BookingTicketGui/BookingTickets/ItemTemplate(Clone)/AddTouristBtn");
                // The tourist list opens with one tourist already stored, shown by its ID number.
                Assert.True(app.WaitFor("35020319900101123X", 5), app.Screen);
                // A tick given before the list is drawn again (a tourist added) is let go with it.
                app.Do("toggle AddTouristInfoGui/TouristList/ItemTemplate(Clone)/toggle on");
                app.Do("click AddTouristInfoGui/AddNewTouristBtn");
                app.Do("type AddTouristInfoGui/AddTouristPage/nameText 王五");
                app.Do("type AddTouristInfoGui/AddTouristPage/idCardText 350203198805051234");
                app.Do("click AddTouristInfoGui/AddTouristPage/SaveBtn");
                Assert.True(app.WaitFor("350203198805051234", 5), app.Screen);
                // The first list item is still the older tourist after the add, so its edit page
                // shows the first ID and the delete removes 张三.
                app.Do("click AddTouristInfoGui/TouristList/ItemTemplate(Clone)/EditBtn");
                Assert.Contains("idCardText  [input \"35020319900101123X\"]", app.Do("screen AddTouristInfoGui/EditTouristPage"));
                app.Do("click AddTouristInfoGui/EditTouristPage/DelBtn");
                app.Do("click AddTouristInfoGui/EditTouristPage/ensureDeleteBtn");
                Assert.True(app.WaitFor("成功删除游客", 5), app.Screen);
                Assert.DoesNotContain("张三", app.Do("screen AddTouristInfoGui/TouristList"));
                // Only the tourist added just before is left, and this tick is the one carried
                // back to the booking.
                app.Do("toggle AddTouristInfoGui/TouristList/ItemTemplate(Clone)/toggle on");
                app.Do("click AddTouristInfoGui/Complete");
                Assert.True(app.WaitFor("RealNameList", 5), app.Screen);

                // The day is built in the same yyyy-MM-dd form that the reserve request and the
                // check page use; the second entry of DaysList is expected to be tomorrow.
                var day = DateTime.Now.AddDays(1).ToString("yyyy-MM-dd");
                app.Do("toggle BookingTicketGui/BookingTickets/ItemTemplate(Clone)/DaysList/ItemTemplate(Clone)[1] on");
                app.Do("type BookingTicketGui/NameInput 李四");
                app.Do("type BookingTicketGui/PhoneNumInput 13800000009");
                app.Do("type BookingTicketGui/IdNumInput 35020319920202234");
                app.Do("toggle BookingTicketGui/ProtocolToggle on");
                // ConfirmBtn was clicked earlier in the test, so the click guard has to pass
                // before each later confirm.
                App.LetClickGuardPass();
                app.Do("click BookingTicketGui/ConfirmBtn");
                Assert.True(app.WaitFor("请填写正确的身份证号码", 2), app.Screen);
                App.LetClickGuardPass();
                app.Do("type BookingTicketGui/IdNumInput 350203199202022349");
                app.Do("click BookingTicketGui/ConfirmBtn");
                Assert.True(app.WaitFor("成功预约", 5), app.Screen);
                // The request carries the booked day and real_name_ids=2, the tourist that is left
                // after the delete.
                Assert.Contains("GET /api/guided-tour/package-reserve?id=1&start_date=" + day + "&real_name_ids=2&", backend.Console);

                Assert.True(app.WaitFor("checkBtnGo", 5), app.Screen);
                app.Do("click ReceivePackageGui/ScrollView/IrregularTableView/Content/ReceivePackageItem(Clone)/checkBtnGo");
                // A one-day booking shows the same date at both ends of its range.
                Assert.True(app.WaitFor(day + "至" + day, 5), app.Screen);
                app.Do("click CheckBookGui/CancelBtn");
                app.Do("click newShowpop1/okBtn");
                Assert.True(app.WaitFor("取消预约成功", 5), app.Screen);
                Assert.DoesNotContain("CheckBookGui", app.Screen);

                // The package's own page gives it as a gift: the share screen of the package.
                app.Do("click ReceivePackageGui/ScrollView/IrregularTableView/Content/ReceivePackageItem(Clone)");
                // Clicking the package item itself, not one of its buttons, opens its status page
                // with the gift button.
                Assert.True(app.WaitFor("PresentBtn", 5), app.Screen);
                app.Do("click PackageStatusGui/PresentBtn");
                Assert.True(app.WaitFor("ShareTourGui", 5), app.Screen);
                Assert.Contains("Name  \"鼓浪屿自助导览套餐\"", app.Do("screen ShareTourGui"));
            }
        }
    }
}
