/*
 * Holds one column entry for the enclosing form: a name, display text and selected flag, all set
 * by the constructor and writable afterward through public setters.
 */
using System.Windows.Forms;
using Lib;

namespace SalaryPro
{
    public partial class frmSalaryCreditPro : frmBase
    {
        public class Col
        {
            public Col(string xName, string xText, bool xIsSelected)
            {
                this.xName = xName;
                this.xText = xText;
                this.xIsSelected = xIsSelected;
            }

            public string xName { get; set; }
            public string xText { get; set; }
            public bool xIsSelected { get; set; }
        }
    }
}
