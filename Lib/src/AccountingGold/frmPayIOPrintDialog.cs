using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Lib;

namespace AccountingGold
{
    /// <summary>
    /// Asks how a report is printed: printer, number of copies, preview or direct print. The
    /// report file is the key's .frx under Util.FReportPath.
    /// </summary>
    public class frmPayIOPrintDialog : Form
    {
        readonly ComboBox cmxPrinter = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        readonly NumericUpDown nudCopy = new NumericUpDown { Minimum = 1, Maximum = 99, Value = 1, RightToLeft = RightToLeft.No };
        readonly RadioButton rbPreview = new RadioButton { Text = "پیش نمایش", Checked = true };
        readonly RadioButton rbPrint = new RadioButton { Text = "چاپ مستقیم" };

        public frmPayIOPrintDialog(string key)
        {
            xReportPath = key + ".frx";
            Text = "چاپ";
            // Right to left, with the controls placed from the right by hand.
            RightToLeft = RightToLeft.Yes;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(340, 150);

            foreach (string p in PrinterSettings.InstalledPrinters)
                cmxPrinter.Items.Add(p);
            string defaultPrinter = new PrinterSettings().PrinterName;
            if (cmxPrinter.Items.Count > 0)
                cmxPrinter.SelectedIndex = Math.Max(0, cmxPrinter.Items.IndexOf(defaultPrinter));

            var btnOk = new Button { Text = "تایید", DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "انصراف", DialogResult = DialogResult.Cancel };
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Controls.Add(new Label { Text = "چاپگر", Bounds = new Rectangle(250, 12, 80, 21), TextAlign = ContentAlignment.MiddleRight });
            cmxPrinter.SetBounds(10, 12, 230, 21);
            Controls.Add(cmxPrinter);
            Controls.Add(new Label { Text = "تعداد نسخه", Bounds = new Rectangle(250, 44, 80, 21), TextAlign = ContentAlignment.MiddleRight });
            nudCopy.SetBounds(170, 44, 70, 21);
            Controls.Add(nudCopy);
            rbPreview.SetBounds(220, 78, 110, 21);
            rbPrint.SetBounds(100, 78, 110, 21);
            Controls.AddRange(new Control[] { rbPreview, rbPrint });
            btnOk.SetBounds(255, 112, 75, 26);
            btnCancel.SetBounds(170, 112, 75, 26);
            Controls.AddRange(new Control[] { btnOk, btnCancel });
        }

        /// <summary>The form the dialog opens over.</summary>
        public Form OwnerForm { get; set; }

        /// <summary>The navigator of the row being printed.</summary>
        public vshNavigator frmnvgtr { get; set; }

        /// <summary>Copies, at least one.</summary>
        public int CopyCount
        {
            get { return (int)nudCopy.Value; }
            set { nudCopy.Value = Math.Max(nudCopy.Minimum, Math.Min(nudCopy.Maximum, value)); }
        }

        /// <summary>The chosen printer; empty when none is installed (the default one prints).</summary>
        public string SelectedPrinter { get { return cmxPrinter.SelectedItem as string ?? ""; } }

        public PrintKind PrintViewKind { get { return rbPrint.Checked ? PrintKind.Print : PrintKind.Preview; } }

        /// <summary>The report file, relative to Util.FReportPath.</summary>
        public string xReportPath { get; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (OwnerForm != null)
                Location = new Point(OwnerForm.Left + (OwnerForm.Width - Width) / 2, OwnerForm.Top + (OwnerForm.Height - Height) / 2);
        }
    }
}
