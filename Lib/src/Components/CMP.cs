using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Components
{
    /// <summary>Shared settings of the grid columns.</summary>
    public static class CMP
    {
        /// <summary>Which characters may be typed into a cell of the column.</summary>
        public enum CellKeyPress
        {
            None,
            OnlyRegularCaracterAndPoint,
            NoPerson,
            CurrencyCell
        }

        internal static bool Accepts(CellKeyPress kind, char c)
        {
            if (char.IsControl(c))
                return true;
            switch (kind)
            {
                case CellKeyPress.CurrencyCell:
                    return (c >= '0' && c <= '9') || c == ',' || c == '.' || c == '-';
                case CellKeyPress.OnlyRegularCaracterAndPoint:
                case CellKeyPress.NoPerson:
                    return char.IsLetterOrDigit(c) || c == '.' || c == '-' || c == '_' || c == '/';
                default:
                    return true;
            }
        }
    }
}

namespace Lib
{
    /// <summary>The user's own choice of visible columns (GUI's column chooser keeps it).</summary>
    public static class DataGridViewColumnExtensions
    {
        class Flag { public bool Visible = true; }
        static readonly ConditionalWeakTable<DataGridViewColumn, Flag> flags = new ConditionalWeakTable<DataGridViewColumn, Flag>();

        /// <summary>False only when the user hid the column in the column chooser.</summary>
        public static bool GetIsVisible(this DataGridViewColumn column)
        {
            return flags.GetOrCreateValue(column).Visible;
        }

        public static void SetIsVisible(this DataGridViewColumn column, bool visible)
        {
            flags.GetOrCreateValue(column).Visible = visible;
        }
    }
}
