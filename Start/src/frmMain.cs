/*
 * Builds the MDI main window, whose menu strip groups items under headings; each item's click
 * calls its factory for a new form and shows it as a child window.
 */
using System;
using System.Windows.Forms;

namespace Start
{
    /// <summary>
    /// The main window: its menu opens each form of the program.
    /// </summary>
    public class frmMain : Form
    {
        public frmMain()
        {
            // Reads the signed-in user's name and period, so Lib.Login must already be signed in,
            // as Main does before Application.Run.
            Text = "سیستم یکپارچه - " + Lib.Login.CrdBase.UserName + " - دوره " + Lib.Login.CrdBase.Period;
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            IsMdiContainer = true;
            Size = new System.Drawing.Size(1200, 800);
            WindowState = FormWindowState.Maximized;
            MainMenuStrip = new MenuStrip();
            Controls.Add(MainMenuStrip);
            AddMenu("کالا و تولید", "استعلام قیمت از پیمانکار", () => new ProductPro.frmContractorBuyPrice());
            AddMenu("کالا و تولید", "گزارش تسهیم هزینه محصولات", () => new ProductPro.frmProductCostSharingReport());
            AddMenu("کالا و تولید", "برآورد تولید و کسری مواد", () => new ProductPro.frmPrdEstimationAndDetailsShortage());
            AddMenu("حقوق و دستمزد", "لیست حقوق", () => new SalaryPro.frmSalaryCreditPro());
        }

        /// <summary>
        /// Reuses a top-level item whose text equals group, the last one if several match, and
        /// otherwise appends a new one, so groups appear in the order first used.
        /// </summary>
        void AddMenu(string group, string text, Func<Form> create)
        {
            ToolStripMenuItem menu = null;
            foreach (ToolStripMenuItem m in MainMenuStrip.Items)
                if (m.Text == group)
                    menu = m;
            if (menu == null)
                MainMenuStrip.Items.Add(menu = new ToolStripMenuItem(group));
            menu.DropDownItems.Add(text, null, (o, e) =>
            {
                // A new form is built on every click, so repeated clicks open separate windows.
                Form f = create();
                f.MdiParent = this;
                f.Show();
            });
        }
    }
}
