/*
 * Looks up an accounting article and its detail lines by key through DataTier.Query and shows them
 * in a modal, right-to-left, read-only window. A label across the top carries the number, date and
 * comments, and a grid below holds the lines. Nothing is written back, and the window is disposed
 * when the dialog closes.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Lib
{
    public static class ShowForms
    {
        /// <summary>Shows an accounting article (tArticle) and its lines (tArticleDetails), read-only.</summary>
        public static void ShowArticle(int xArticle_)
        {
            DataTable head = DataTier.Query("select xNo, xDate, xComments from tArticle where x_ = @x_", "@x_", xArticle_);
            // An unknown key shows a note and returns before the lines query runs, so no window
            // opens.
            if (head.Rows.Count == 0)
            {
                MsgLib.Note("سند مورد نظر یافت نشد.");
                return;
            }
            // The left join keeps a line whose account has no tCode row, with its code and name
            // empty; lines come in xRow order.
            DataTable lines = DataTier.Query("select d.xRow, c.xCode, c.xName, d.xDebit, d.xCredit, d.xComments from tArticleDetails d "
                + "left join tCode c on c.x_ = d.xCode_ where d.xArticle_ = @x_ order by d.xRow", "@x_", xArticle_);
            DataRow h = head.Rows[0];
            using (var form = new Form
            {
                Text = "سند حسابداری شماره " + h["xNo"],
                RightToLeft = RightToLeft.Yes,
                RightToLeftLayout = true,
                StartPosition = FormStartPosition.CenterParent,
                Size = new Size(800, 450),
                MinimizeBox = false,
                ShowInTaskbar = false
            })
            {
                var grid = new DataGridView
                {
                    Dock = DockStyle.Fill,
                    ReadOnly = true,
                    AllowUserToAddRows = false,
                    AllowUserToDeleteRows = false,
                    AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                    DataSource = lines
                };
                // Headers can only be set once binding has generated the columns. The Persian
                // titles map by position to the six selected columns, and the loop stops at the
                // shorter list. Debit and credit get a grouped format, so 1234567 shows as
                // 1,234,567.
                grid.DataBindingComplete += (s, e) =>
                {
                    string[] headers = { "ردیف", "کد", "نام حساب", "بدهکار", "بستانکار", "شرح" };
                    for (int i = 0; i < headers.Length && i < grid.Columns.Count; i++)
                        grid.Columns[i].HeaderText = headers[i];
                    grid.Columns["xDebit"].DefaultCellStyle.Format = grid.Columns["xCredit"].DefaultCellStyle.Format = "#,0";
                };
                var header = new Label
                {
                    Dock = DockStyle.Top,
                    Height = 28,
                    TextAlign = ContentAlignment.MiddleRight,
                    Text = "شماره: " + h["xNo"] + "    تاریخ: " + h["xDate"] + "    شرح: " + h["xComments"]
                };
                // The grid is added before the label, so the top-docked label takes the top strip
                // and the filling grid gets the rest.
                form.Controls.Add(grid);
                form.Controls.Add(header);
                form.ShowDialog();
            }
        }
    }
}
