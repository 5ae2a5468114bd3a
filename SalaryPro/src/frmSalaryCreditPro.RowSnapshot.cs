/*
 * A generic holder of four values of independent types, each set once by the constructor and
 * readable and writable afterwards through its own property; nothing here checks or converts them.
 */
using Lib;

namespace SalaryPro
{
    public partial class frmSalaryCreditPro : frmBase
    {
        /// <summary>A detail row's snapshot that SetRow sorts before renumbering.</summary>
        public class RowSnapshot<T1, T2, T3, T4>
        {
            public RowSnapshot(T1 x_, T2 xRow, T3 xCode_Name, T4 xCode)
            {
                this.x_ = x_;
                this.xRow = xRow;
                this.xCode_Name = xCode_Name;
                this.xCode = xCode;
            }

            public T1 x_ { get; set; }
            public T2 xRow { get; set; }
            public T3 xCode_Name { get; set; }
            public T4 xCode { get; set; }
        }
    }
}
