/*
 * Lets the user tick groups among the header rows of tMatter, exposing the picked value as xOrders
 * and raising xOrdersChanged when the picker reports a change.
 */
using System;
using System.ComponentModel;
using System.Data;
using Components;
using Lib;

namespace Accounting
{
    /// <summary>Which factors a matter-group choice is meant for (a plain setting).</summary>
    public enum MatterGroupsPrdFactorType
    {
        AllFactors
    }

    /// <summary>Picks matter groups (the header matters of tMatter): xOrders is "3;4" (ids), "-2" for all groups.</summary>
    public class SelectMatterGoups : vshCheckPicker
    {
        public event EventHandler xOrdersChanged;

        [Bindable(true)]
        public string xOrders
        {
            // Only an alias of the picker's Value, so both names read and write the same string.
            get { return Value; }
            set { Value = value; }
        }

        public MatterGroupsPrdFactorType xPrdFactorType { get; set; }

        protected override string BoundProperty { get { return "xOrders"; } }

        protected override string DialogTitle { get { return "انتخاب گروه کالا"; } }

        protected override DataTable LoadItems()
        {
            // Each row gets an xText for display, e.g. code 10 with name Tools gives "10 - Tools".
            DataTable t = DataTier.GetTableData("select x_, xMatterCode, xMatterName from tMatter where xIsHeader = 1 order by xMatterCode", CommandType.Text);
            t.Columns.Add("xText");
            foreach (DataRow r in t.Rows)
                r["xText"] = r["xMatterCode"] + " - " + r["xMatterName"];
            return t;
        }

        protected override void OnValueChanged()
        {
            // Forwards the picker's change under the name the bound property uses.
            xOrdersChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
