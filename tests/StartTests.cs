using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void SignsInFromTheSettingsAndEachMenuOpensItsForm()
        {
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
    }
}
