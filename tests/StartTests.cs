/*
 * Checks sign-in and the program's start. The first test signs in from the tests' settings, then
 * opens four forms from their menu items and checks that each one shows with a navigator. The
 * second test puts the tests' settings into the process configuration and runs the program's own
 * Main. A timer waits for Main's window, raises a thread exception, answers the message box and
 * records whether the window is still showing. App.SignIn keeps the window it opens, so both tests
 * use the same signed-in session.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void SignsInFromTheSettingsAndEachMenuOpensItsForm()
        {
            // If a session is already open, SignIn returns the window it kept, so the order in
            // which the tests run doesn't matter.
            App.SignIn();
            Assert.Equal("admin", Lib.Login.CrdBase.UserName);
            Assert.Equal(1405, Lib.Login.CrdBase.Period);
            Assert.False(Lib.Util.xIsClosedPeriod);

            Form[] forms =
            {
                App.Open<ProductPro.frmContractorBuyPrice>("استعلام قیمت از پیمانکار"),
                App.Open<ProductPro.frmProductCostSharingReport>("گزارش تسهیم هزینه محصولات"),
                App.Open<ProductPro.frmPrdEstimationAndDetailsShortage>("برآورد تولید و کسری مواد"),
                App.Open<SalaryPro.frmSalaryCreditPro>("لیست حقوق"),
            };
            foreach (var f in forms)
            {
                Assert.True(f.Visible);
                Assert.NotNull(((Lib.frmBase)f).Navigator);
                f.Close();
            }
        }

        [Fact]
        public void TheProgramShowsAnErrorLeftInAHandlerOnceAndGoesOn()
        {
            Start.frmMain testsMain = App.SignIn();
            // The program reads its settings from the process's configuration (Mono's, held by its
            // configuration system): the tests' settings are put there.
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var own = (Configuration)system.GetType().GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(system);
            foreach (KeyValueConfigurationElement setting in App.Settings)
            {
                // Removing the key first leaves only the tests' value for each key.
                own.AppSettings.Settings.Remove(setting.Key);
                own.AppSettings.Settings.Add(setting.Key, setting.Value);
            }

            List<string> shown = null;
            bool goesOn = false;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (o, e) =>
            {
                // The window SignIn opened is skipped, so only the window that Main creates ends
                // the wait.
                Form main = Application.OpenForms.OfType<Start.frmMain>().FirstOrDefault(m => m != testsMain);
                if (main == null)
                    return;
                // The timer is stopped first so that it doesn't fire again while the message box
                // runs its own loop.
                timer.Stop();
                // Where the message loop hands an exception that a handler left.
                shown = App.Answering("OK", () => Application.OnThreadException(new InvalidOperationException("خطای آزمایشی")));
                // This is read after the box is answered, so true means the program kept running
                // after it showed the error.
                goesOn = main.Visible;
                // Closing this window lets Main return, which ends the Invoke below.
                main.Close();
            };
            timer.Start();
            // This blocks until Main returns, which happens when the timer closes the window Main
            // opened.
            typeof(Start.Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            timer.Dispose();
            Assert.Equal(new[] { "اشکال در اجرای برنامه" + Environment.NewLine + "خطای آزمایشی" }, shown);
            Assert.True(goesOn);
        }
    }
}
