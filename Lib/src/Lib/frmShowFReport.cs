using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FastReport;

namespace Lib
{
    /// <summary>
    /// Preview of a report: its pages one at a time, with page buttons and a print button that
    /// sends the report to the printer of its PrintSettings.
    /// </summary>
    public class frmShowFReport : Form
    {
        readonly Report report;
        readonly PictureBox picture = new PictureBox { SizeMode = PictureBoxSizeMode.AutoSize, BackColor = Color.White };
        readonly ToolStripLabel lblPage = new ToolStripLabel();
        int page;

        /// <summary>
        /// ds, when given, is registered in the report (each table under its name); the print
        /// button follows the navigator's print right.
        /// </summary>
        public frmShowFReport(Report report, DataSet ds, vshNavigator navigator, string title)
        {
            this.report = report;
            if (ds != null)
                report.RegisterData(ds, ds.DataSetName);
            Text = title;
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            Size = new Size(900, 700);
            StartPosition = FormStartPosition.CenterParent;
            KeyPreview = true;

            var tools = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            var btnPrint = new ToolStripButton("چاپ") { Enabled = navigator?.CanUser?.CanPrint ?? true };
            btnPrint.Click += (s, e) => PrintDirectly(report);
            var btnPrev = new ToolStripButton("صفحه قبل");
            btnPrev.Click += (s, e) => ShowPage(page - 1);
            var btnNext = new ToolStripButton("صفحه بعد");
            btnNext.Click += (s, e) => ShowPage(page + 1);
            var btnClose = new ToolStripButton("بستن");
            btnClose.Click += (s, e) => Close();
            tools.Items.AddRange(new ToolStripItem[] { btnPrint, new ToolStripSeparator(), btnPrev, lblPage, btnNext, new ToolStripSeparator(), btnClose });

            var panel = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = SystemColors.AppWorkspace, RightToLeft = RightToLeft.No };
            picture.Location = new Point(10, 10);
            panel.Controls.Add(picture);
            Controls.Add(panel);
            Controls.Add(tools);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            report.Prepare();
            ShowPage(0);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
                Close();
            else if (e.KeyCode == Keys.PageDown)
                ShowPage(page + 1);
            else if (e.KeyCode == Keys.PageUp)
                ShowPage(page - 1);
        }

        void ShowPage(int index)
        {
            int count = report.PreparedPages.Count;
            if (count == 0 || index < 0 || index >= count)
                return;
            page = index;
            picture.Image?.Dispose();
            picture.Image = report.RenderPage(page, 1f);
            lblPage.Text = "صفحه " + (page + 1) + " از " + count;
        }

        /// <summary>
        /// Sets the general parameters that the report defines: xToday (today's Persian date)
        /// and xFormTitle (the printing form's title).
        /// </summary>
        public static void SetGeneralParameter(Report report, string formTitle)
        {
            if (report.Parameters.FindByName("xToday") != null)
                report.SetParameterValue("xToday", Util.xCurDate);
            if (report.Parameters.FindByName("xFormTitle") != null)
                report.SetParameterValue("xFormTitle", formTitle);
        }

        /// <summary>Prints the report without a preview; false (after telling why) when it fails.</summary>
        public static bool PrintDirectly(Report report)
        {
            try
            {
                report.Prepare();
                report.Print();
                return true;
            }
            catch (Exception ex)
            {
                Error.Handle("چاپ انجام نشد.", ex);
                return false;
            }
        }
    }
}
