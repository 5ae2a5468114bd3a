using System.Data;
using System.Linq;
using System.Windows.Forms;
using Lib;
using SalaryPro;
using Xunit;

namespace Tests
{
    public class SalaryProTests
    {
        public SalaryProTests() { App.SignIn(); }

        [Fact]
        public void NewListIsFilledFromTheContractsSavedAndRegistered()
        {
            var f = App.Open<frmSalaryCreditPro>("لیست حقوق");
            var navigator = App.Get<vshNavigator>(f, "vshNavigator1");
            var grid = App.Get<DataGridView>(f, "dg");
            App.Click(navigator, "btnInsert");
            var month = App.Get<Components.vshComboBox>(f, "xMonthTextBox");
            month.SelectedValue = 9;
            month.DataBindings["SelectedValue"].WriteValue();
            var alarms = App.Answering("OK", () => App.Get<Button>(f, "btnInsert").PerformClick());
            // Every person with a contract gets a row; the one without turns red with the alarm.
            Assert.Contains("بعضی اشخاص ، فاقد قرارداد در این تاریخ می باشد.", alarms);
            Assert.Equal(5, grid.Rows.Count);
            Assert.Equal(Enumerable.Range(1, 5), grid.Rows.Cast<DataGridViewRow>().Select(r => System.Convert.ToInt32(r.Cells["xRow"].Value)).OrderBy(x => x));

            App.Answering("OK", () => App.Answering("Yes", () => App.Click(navigator, "btnEdit")));
            int x_ = navigator.Curx_.Value;
            DataTable rows = DataTier.Query("select * from tSalaryCreditDetailsPro where xSalaryCreditPro_ = @x", "@x", x_);
            Assert.Equal(5, rows.Rows.Count);
            Assert.NotEqual(System.DBNull.Value, DataTier.Query("select xArticle_ from tSalaryCreditPro where x_ = @x", "@x", x_).Rows[0][0]);
            f.Close();
        }
    }
}
