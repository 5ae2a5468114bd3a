using System.Windows.Forms;
using Lib;

namespace SalaryPro
{
    public partial class frmSalaryCreditPro : frmBase
    {
        public class Col
        {
            /// <summary>
            /// Positional arguments: a sets xName, b sets xText, c sets xIsSelected.
            /// </summary>
            public Col(string a, string b, bool c)
            {
                xName = a;
                xText = b;
                xIsSelected = c;
            }

            public string xName { get; set; }
            public string xText { get; set; }
            public bool xIsSelected { get; set; }
        }
    }
}
