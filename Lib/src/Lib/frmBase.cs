using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Lib
{
    /// <summary>
    /// Base of the program's data forms: on load it runs FillAction, then SetPositionWithKey;
    /// the navigator calls UpdateAction to write the form's data.
    /// </summary>
    public class frmBase : Form
    {
        /// <summary>How the form was opened; Showed and Insert double as navigator commands.</summary>
        public enum OpenState { Showed = 0, Insert = 5, Edit = 6, OneFactor = 7 }

        vshNavigator mainNavigator;

        public vshNavigator Navigator { get { return mainNavigator; } set { mainNavigator = value; } }
        public vshNavigator navigator { get { return Navigator; } set { Navigator = value; } }

        public Permission.CanUser can { get; set; } = new Permission.CanUser();
        /// <summary>The controls in focus order: Enter moves to the next one.</summary>
        public List<Control> ControlArray { get; set; } = new List<Control>();
        public List<GeneralMenu.mnItem> PrivateShortcuts { get; set; } = new List<GeneralMenu.mnItem>();
        public OpenState xOpenState { get; set; } = OpenState.Showed;
        /// <summary>Extra tables the navigator registers in a report beside the bound DataSet.</summary>
        public List<DataTable> pdats { get; set; } = new List<DataTable>();
        /// <summary>Data-validation checks (see Datum.SetDVC).</summary>
        public List<Datum.DVC> DVCs { get; set; } = new List<Datum.DVC>();
        /// <summary>The report last loaded for this form.</summary>
        public FastReport.Report FReport { get; set; }
        public Control ShowButton { get; set; }
        /// <summary>The tooltips the forms' designers set on their controls.</summary>
        protected ToolTip toolTip1 = new ToolTip();
        public Info.EditionMode ShowEditionMode { get; set; }

        /// <summary>Loads what the form needs before the first record; false stops the loading.</summary>
        public virtual bool FillAction()
        {
            return true;
        }

        /// <summary>Shows the first record: by default the navigator's command 0.</summary>
        protected virtual void SetPositionWithKey()
        {
            Navigator?.GetX?.Invoke((int)xOpenState);
        }

        /// <summary>Writes the form's data for the navigator's command.</summary>
        public virtual bool UpdateAction(vshNavigator.CommandKind command)
        {
            return true;
        }

        /// <summary>Called after a report of the form was printed directly.</summary>
        public virtual void OnAfterPrint(object sender, EventArgs e)
        {
        }

        public void FocusToFirstControl()
        {
            Control first = ControlArray?.FirstOrDefault(c => c.Visible && c.Enabled);
            first?.Select();
            first?.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                toolTip1.Dispose();
            base.Dispose(disposing);
        }

        protected override void OnLoad(EventArgs e)
        {
            if (MdiParent != null)
                BindAgain(this);
            ShowUpDownText(this);
            base.OnLoad(e);
            if (DesignMode)
                return;
            if (FillAction())
                SetPositionWithKey();
        }

        // Mono raises no BindingContextChanged in a form put in an MDI parent that already has a
        // BindingContext (any form opened before), and a control that has read its parent's context
        // keeps its bindings unbound: such a control takes the context again, which binds them.
        static void BindAgain(Control c)
        {
            if (c.DataBindings.Cast<Binding>().Any(b => b.BindingManagerBase == null) && c.BindingContext != null)
                c.BindingContext = null;
            foreach (Control child in c.Controls)
                BindAgain(child);
        }

        // Mono draws a right-to-left NumericUpDown's text out of sight: such a box is shown left to
        // right, as the print dialog's copies box.
        static void ShowUpDownText(Control c)
        {
            if (c is NumericUpDown && c.RightToLeft == RightToLeft.Yes)
                c.RightToLeft = RightToLeft.No;
            foreach (Control child in c.Controls)
                ShowUpDownText(child);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            GeneralMenu.mnItem item = PrivateShortcuts?.FirstOrDefault(x => x.Keys == keyData);
            if (item != null && item.Handler != null)
            {
                item.Handler(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>Enter in a control of ControlArray (not a grid or button) moves to the next one.</summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Enter && ControlArray != null)
            {
                int i = ControlArray.FindIndex(c => c.ContainsFocus);
                if (i >= 0 && !(ControlArray[i] is DataGridView) && !(ControlArray[i] is IButtonControl) && ControlArray[i] != ShowButton)
                {
                    Control next = ControlArray.Skip(i + 1).FirstOrDefault(c => c.Visible && c.Enabled);
                    if (next != null)
                    {
                        next.Focus();
                        return true;
                    }
                }
            }
            return base.ProcessDialogKey(keyData);
        }
    }
}
