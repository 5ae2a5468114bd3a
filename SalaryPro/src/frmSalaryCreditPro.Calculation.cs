/*
 * Works out the money columns of each salary-credit detail row and refreshes them on demand.
 * CalcPrice takes one row through a fixed chain: rate items priced from the row's contract items
 * and the formula weights, then the increment and decrement totals, the insurance base and its
 * shares, the Eid tax, the income tax and finally the net credit. Each later step reads columns
 * that earlier steps wrote, so the order matters. ReCalcSalary first gives rows that have no
 * contract the person's latest contract, reloads the formula table and then runs CalcPrice on
 * every row that is not deleted. The steps share the tables of dsSalaryCreditPro1 and the
 * MazayaIsCalcing flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lib;
using SR = Lib.Registery.SR;

namespace SalaryPro
{
    public partial class frmSalaryCreditPro : Lib.frmBase
    {
        /// <summary>
        /// OnlyPrice true skips the rate-item step (items with xCalculateType 2), and CalcTaxPrice
        /// false keeps the row's stored xTaxPrice instead of working it out again from the
        /// brackets.
        /// </summary>
        private void CalcPrice(dsSalaryCreditPro.spSalaryCreditDetailsPro_SelectRow r, bool OnlyPrice, bool CalcTaxPrice = true)
        {
            if (!Navigator.Editable) return;
            if (r["xPersonel_"] == DBNull.Value) return;
            // Re-entry guard. Writing to row columns can raise change events that call back in
            // here, and the flag stops that recursion. It is cleared at the end, also when an
            // exception ends the calculation partway through.
            if (MazayaIsCalcing) return;
            MazayaIsCalcing = true;
            try
            {
            long LocalPrice = 0;

            // The contract items are loaded again for each row, so the lookups below match only
            // this row's contract; with no contract the table is emptied, every lookup misses, and
            // the contract prices count as 0.
            if (r["xSalaryContract_"] != DBNull.Value)
            {
                // The fill checks the whole data set's constraints once the items are loaded; that
                // check fails while a saved list's new key is passed on to its rows, and is passed
                // over. Any other failure is shown and the row is left as it was.
                try { tSalaryContractItemsTableAdapter.Fill(dsSalaryCreditPro1.tSalaryContractItems, r.xSalaryContract_); }
                catch (ConstraintException) { }
                catch (Exception ex) { Error.Handle("اشکال در دریافت اطلاعات از سرور", ex); return; }
            }
            else
                dsSalaryCreditPro1.tSalaryContractItems.Clear();

            if (!OnlyPrice)
                foreach (var MyRate in dsSalaryCreditPro1.tSalaryItem.Where(x => x.xCalculateType == 2))
                {
                    decimal Moshmool = 0;
                    decimal Moshmool2 = 0;
                    decimal Salary = 0;
                    // Moshmool is the weighted sum of the formula columns of type 1, and Moshmool2
                    // the same sum for type 2; a cell that will not parse adds 0.
                    foreach (var item in dsSalaryCreditPro1.tSalaryItemFormula.Where(x => x.xPersonalType == 1))
                    {
                        decimal.TryParse(r[item.xENName].ToString(), out Salary);
                        Moshmool += Salary * item.xRate;
                    }
                    foreach (var item in dsSalaryCreditPro1.tSalaryItemFormula.Where(x => x.xPersonalType == 2))
                    {
                        decimal.TryParse(r[item.xENName].ToString(), out Salary);
                        // When times are not stored as decimals, the fraction holds minutes: 8.30
                        // becomes 8 + round(30/60, 2) = 8.5.
                        if (Registery.SystemRecord[SR.TimeIsDecimal] != "1")
                            Salary = Math.Floor(Salary) + Math.Round(((Salary - Math.Floor(Salary)) * 100) / 60, 2);
                        Moshmool2 += Salary * item.xRate;
                    }
                    // With "1" the type-2 amount is turned into type-1 units by dividing by 7.33;
                    // otherwise type 1 is scaled up by 7.33. Example, with 2 and 14.66: "1" gives
                    // 2 + 2 = 4, and any other value gives 14.66 + 14.66 = 29.32.
                    if (MyRate["xCalculateForMinBase"].ToString() == "1")
                        Moshmool = Moshmool + Moshmool2 / 7.33M;
                    else
                        Moshmool = Moshmool * 7.33M + Moshmool2;
                    var List = dsSalaryCreditPro1.tSalaryItemFormula.Where(x => x.xPersonalType == 3).ToList();
                    decimal Price = 0, Price2 = 0;
                    // Price adds up the contract prices of the type-4 formula items and Price2
                    // those of type 6, which are taken off below. Items are matched by xPayItem_
                    // to x_, only the first match counts, and a missing item adds nothing.
                    foreach (var item in dsSalaryCreditPro1.tSalaryItemFormula.Where(x => x.xPersonalType == 4))
                    {
                        long p = 0;
                        if (dsSalaryCreditPro1.tSalaryContractItems.Any(x => x.xPayItem_ == item.x_))
                        {
                            var d = dsSalaryCreditPro1.tSalaryContractItems.First(x => x.xPayItem_ == item.x_);
                            long.TryParse(d["xPrice"].ToString(), out p);
                            Price += p;
                        }
                    }
                    foreach (var item in dsSalaryCreditPro1.tSalaryItemFormula.Where(x => x.xPersonalType == 6))
                    {
                        long p = 0;
                        if (dsSalaryCreditPro1.tSalaryContractItems.Any(x => x.xPayItem_ == item.x_))
                        {
                            var d = dsSalaryCreditPro1.tSalaryContractItems.First(x => x.xPayItem_ == item.x_);
                            long.TryParse(d["xPrice"].ToString(), out p);
                            Price2 += p;
                        }
                    }


                    int x_Month = 0;
                    int.TryParse(vshNavigator1["xMonth"].ToString(), out x_Month);
                    // A month that is missing or not a number counts as 7.
                    if (x_Month == 0) x_Month = 7;
                    int DenominatorsType = 0;
                    int.TryParse(MyRate["xDenominatorsType"].ToString(), out DenominatorsType);
                    // Denominator type 1 uses the item's own xDenominator. Any other type uses 31
                    // for months 1 to 6, 30 for months 7 to 11, and for month 12 either 29, or 30
                    // when Util.CurYearIsLeapYear is true.
                    decimal Denominator = DenominatorsType == 1 ? MyRate.xDenominator : (x_Month <= 6 ? 31 : ((x_Month >= 12 && !Util.CurYearIsLeapYear) ? 29 : 30));
                    decimal Coefficient = 0;
                    decimal.TryParse(MyRate["xCoefficient"].ToString(), out Coefficient);
                    // A coefficient that is zero or missing counts as 1.
                    if (Coefficient == 0) Coefficient = 1;
                    decimal FixPoint = 0;
                    decimal.TryParse(MyRate["xFixPoint"].ToString(), out FixPoint);
                    // With "3" the weighted sum is dropped, so the result depends only on the
                    // contract prices.
                    if (MyRate["xCalculateForMinBase"].ToString() == "3") Moshmool = 1;
                    // Example: Price 30,000,000, Price2 0, Coefficient 1, Moshmool 4 and
                    // Denominator 30 give 4,000,000 plus FixPoint.
                    decimal Result = (Price - Price2) * Coefficient * Moshmool / Denominator + FixPoint;
                    r[MyRate.xENName] = Result;

                    // The contract price of each type-5 item is copied straight into the row.
                    // Items that the contract lacks keep their current value.
                    foreach (var item in dsSalaryCreditPro1.tSalaryItemFormula.Where(x => x.xPersonalType == 5))
                    {
                        long p = 0;
                        if (dsSalaryCreditPro1.tSalaryContractItems.Any(x => x.xPayItem_ == item.x_))
                        {
                            var d = dsSalaryCreditPro1.tSalaryContractItems.First(x => x.xPayItem_ == item.x_);
                            long.TryParse(d["xPrice"].ToString(), out p);
                            r[item.xENName] = p;
                        }
                    }
                }

            long InsurancePrice = 0;
            bool InsuranceAble;

            // When the Eid price is above a positive DefaultEidPrice, one of two things happens.
            // If EidPriceIsLimited is "1", the excess starts the insurance base: an Eid of
            // 12,000,000 against a limit of 10,000,000 starts it at 2,000,000. Otherwise the row's
            // Eid price is cut down to the limit.
            if (dsSalaryCreditPro1.tSalaryItem.Any(x => x.xCalculateType == 10))
            {
                long EidPrice = 0;
                long MaxEid = 0;
                long.TryParse(r["xEidPrice"].ToString(), out EidPrice);
                long.TryParse(Registery.SystemRecord[SR.DefaultEidPrice], out MaxEid);
                bool EidPriceIsLimited = Registery.SystemRecord[SR.EidPriceIsLimited] == "1";
                if (MaxEid > 0 && EidPrice > MaxEid)
                    if (EidPriceIsLimited)
                        InsurancePrice += EidPrice - MaxEid;
                    else
                        r["xEidPrice"] = MaxEid;
            }
            long SumIncrement = 0;
            long xItemMablagh = 0;
            // Cells that will not parse count as 0. The total is written back only when it differs
            // from the stored value.
            foreach (var item in dsSalaryCreditPro1.tSalaryItem.Where(x => x.xIsIncrement == true))
                SumIncrement += long.TryParse(r[item.xENName].ToString(), out xItemMablagh) ? xItemMablagh : 0;
            if ((long.TryParse(r["xSumIncrement"].ToString(), out xItemMablagh) ? xItemMablagh : 0) != SumIncrement)
                r.xSumIncrement = SumIncrement;
            long SumDecrement = 0;
            foreach (var item in dsSalaryCreditPro1.tSalaryItem.Where(x => x.xIsDecrement == true))
                SumDecrement += long.TryParse(r[item.xENName].ToString(), out xItemMablagh) ? xItemMablagh : 0;
            if ((long.TryParse(r["xSumDecrement"].ToString(), out xItemMablagh) ? xItemMablagh : 0) != SumDecrement)
                r.xSumDecrement = SumDecrement;
            long eidew = 0;
            long.TryParse(Registery.SystemRecord[SR.DefaultEid], out eidew);
            // The insurance base is the sum of the items with xInsuranceCalculateType 1, added to
            // any Eid excess, and it is capped at DefaultEid when DefaultEid is positive. A row
            // that is not insurable gets a base of 0.
            if (bool.TryParse(r["xInsuranceAble"].ToString(), out InsuranceAble) ? InsuranceAble : false)
            {
                foreach (var item in dsSalaryCreditPro1.tSalaryItem.Where(x => x.xInsuranceCalculateType == 1))
                    InsurancePrice += long.TryParse(r[item.xENName].ToString(), out LocalPrice) ? LocalPrice : 0;
                if (InsurancePrice > eidew && eidew > 0)
                    InsurancePrice = eidew;
                if ((long.TryParse(r["xDutyWithInsurance"].ToString(), out xItemMablagh) ? xItemMablagh : 0) != InsurancePrice)
                    r.xDutyWithInsurance = InsurancePrice;

            }
            else
            {
                InsurancePrice = 0;
                r.xDutyWithInsurance = 0;
            }

            bool HasUnemployment = false;
            bool.TryParse(r["xHasUnemployment"].ToString(), out HasUnemployment);
            // From a base of 10,000,000 these give 700,000 for the employee, 2,300,000 for the
            // employer when unemployment applies (2,000,000 without it), and a plain 20% of
            // 2,000,000. Math.Round rounds to a whole amount.
            decimal InsurancePrice7 = Math.Round((InsurancePrice * (decimal)7) / 100);
            decimal InsurancePrice20 = Math.Round((InsurancePrice * (decimal)(20 + (HasUnemployment ? 3 : 0))) / 100);
            decimal InsurancePrice20_2 = Math.Round((decimal)(InsurancePrice * 20) / 100);
            bool IsInsuranceAble;
            bool.TryParse(r["xInsuranceAble"].ToString(), out IsInsuranceAble);
            r["xInsurancePrice"] = IsInsuranceAble ? InsurancePrice7 : 0;
            r["xMasterInsurancePrice"] = IsInsuranceAble ? InsurancePrice20 : 0;
            r["xMasterInsurance20PercentPrice"] = IsInsuranceAble ? InsurancePrice20_2 : 0;

            // محاسبه حقوق و مزایای مشمول

            decimal eid1 = 0;

            // The Eid tax is 10% of the part between Max and 7×Max and 20% of the part above
            // 7×Max. Example: Max 1,000 and Eid 9,000 give 600 + 400 = 1,000. If Max is 0, the
            // whole Eid price is taxed at 20%.
            if (bool.TryParse(r["xInsuranceAble"].ToString(), out InsuranceAble) ? InsuranceAble : false)
                if (dsSalaryCreditPro1.tSalaryItem.Any(x => x.xIsTaxableEidSalary))
                {
                    long EidPrice = 0;
                    long Max = 0;
                    long.TryParse(r["xEidPrice"].ToString(), out EidPrice);
                    long.TryParse(Registery.SystemRecord[SR.DefaultEidTax], out Max);
                    if (EidPrice > Max)
                        eid1 += (Math.Min(Max * 7, EidPrice) - Max) * 10 / 100;
                    if (EidPrice > Max * 7)
                        eid1 += (EidPrice - 7 * Max) * 20 / 100;
                    r["xTaxEidPrice"] = eid1;
                }

            bool xTaxable = false; // مشمول مالیات
            bool.TryParse(r["xTaxable"].ToString(), out xTaxable);
            long TaxableSalary = 0; // حقوق و مزایای مشمول مالیات
            long xRowPrice = 0;
            if (xTaxable)
            {
                // The taxable salary is the sum of the items with xTaxCalculateType 1.
                foreach (var item in dsSalaryCreditPro1.tSalaryItem.Where(x => x.xTaxCalculateType == 1))
                    TaxableSalary += long.TryParse(r[item.xENName].ToString(), out xRowPrice) ? xRowPrice : 0;
                r.xDutyWithTax = TaxableSalary;
            }
            else
            {
                TaxableSalary = 0;
                r.xDutyWithTax = 0;
            }
            decimal TaxableSalary2 = TaxableSalary; // حقوق و مزایای مشمول مالیات
            decimal Taxable2 = 0;
            if (CalcTaxPrice)
            {


                // OFFPrice is the xOFF of the first tax row flagged IsOFF, or 0 when there is
                // none.
                decimal OFFPrice = dsSalaryCreditPro1.spSalaryTax_Select.Where(x => x.IsOFF).Select(x => x.xOFF).FirstOrDefault();
                if ((TaxableSalary2 - InsurancePrice7) <= OFFPrice)
                    Taxable2 = 0;

                decimal TaxableSalary3 = 0;
                foreach (var item in dsSalaryCreditPro1.tSalaryItem.Where(x => x.xTaxCalculateType == 3))
                    TaxableSalary3 += long.TryParse(r[item.xENName].ToString(), out xRowPrice) ? xRowPrice : 0;

                // TPer is the percentage of taxable pay that lies outside the type-3 items. The
                // exemption is split by that share. Example: pay 100M, type-3 items 20M, OFF 50M
                // and a 7% insurance share of 5M give TPer 80, TPNonPrice 40M, TPerPrice 10M,
                // TaxableWithOFF 35M and TaxableSalary4 10M.
                decimal TPer = 0;
                if (TaxableSalary2 > decimal.Zero)
                    TPer = Math.Round(((TaxableSalary2 - TaxableSalary3) * 100) / TaxableSalary2, 10);

                decimal TPNon = 100 - TPer;
                decimal TPNonPrice = ((OFFPrice * TPer) / 100);
                decimal TPerPrice = ((OFFPrice * TPNon) / 100);
                decimal TaxableWithOFF = TaxableSalary2 - TaxableSalary3 - TPNonPrice - InsurancePrice7;
                decimal TaxableSalary4 = TaxableSalary3 - TPerPrice;
                // Any shortfall of the general part below zero is taken from the type-3 part.
                if (TaxableWithOFF < decimal.Zero)
                    TaxableSalary4 += TaxableWithOFF;

                long NormalTaxable = 0;
                long SpecialTaxable = 0;
                // The type-3 part is taxed at a flat 10%, cut down to a whole number; in the
                // example, 10M gives 1M.
                if (TaxableSalary4 > decimal.Zero)
                    NormalTaxable = (long)(TaxableSalary4 / 10);

                if (TaxableWithOFF > decimal.Zero)
                {
                    // Each bracket, with its bounds shifted down by OFFPrice, is used only when
                    // its lower bound is below the amount; a bracket wholly below the amount is
                    // taxed in full, and the one that holds the amount is taxed up to it. Example:
                    // a 50M–100M bracket at 10% with 35M gives (35M − 0) × 10% = 3.5M.
                    IEnumerable<dsSalaryCreditPro.spSalaryTax_SelectRow> rows = dsSalaryCreditPro1.spSalaryTax_Select.Where(x => x.IsOFF);
                    foreach (dsSalaryCreditPro.spSalaryTax_SelectRow x in rows.Where(x => x.IsOFFWF).Where(x => Convert.ToDecimal(x["xFromPrice"]) - OFFPrice < TaxableWithOFF).OrderBy(x => x.xOFFWF))
                    {
                        decimal from2 = Convert.ToDecimal(x["xFromPrice"]) - OFFPrice;
                        decimal to2 = Convert.ToDecimal(x["xToPrice"]) - OFFPrice;
                        decimal rate2 = Convert.ToDecimal(x["xTaxRate"]);
                        if (to2 < TaxableWithOFF)
                            SpecialTaxable += (long)(((to2 - from2) * rate2) / 100);
                        else
                            SpecialTaxable += (long)((((TaxableWithOFF) - from2) * rate2) / 100);
                    }
                }

                Taxable2 = SpecialTaxable + NormalTaxable;
                // The stored tax includes the Eid tax.
                r["xTaxPrice"] = Taxable2 + eid1;
            }
            else
            {
                decimal.TryParse(r["xTaxPrice"].ToString(), out Taxable2);
                Taxable2 -= eid1;
            }
            r["xDutyWithTax"] = TaxableSalary;
            long NetPrice = 0;
            NetPrice += long.TryParse(r["xSumIncrement"].ToString(), out xItemMablagh) ? xItemMablagh : 0;
            NetPrice -= long.TryParse(r["xSumDecrement"].ToString(), out xItemMablagh) ? xItemMablagh : 0;
            // Net is increments minus decrements, the employee's 7% insurance, the income tax and
            // the Eid tax.
            r["xCreditPrice"] = NetPrice - InsurancePrice7 - Taxable2 - eid1;
            // The bound controls show the new values, and then the form's totals are worked out
            // again.
            bsSalaryCreditDetailsPro.ResetCurrentItem();
            SetSumDetails();
            }
            finally { MazayaIsCalcing = false; }
        }

        private void btnReCalcSalary_Click(object sender, EventArgs e)
        {
            ReCalcSalary();
            MsgLib.Note("محاسبه مجدد حقوق و مزایا ، انجام شد.");
        }
        /// <summary>
        /// Adds the missing contracts, reloads the formulas and works out every row again; it does
        /// nothing when the navigator is not editable.
        /// </summary>
        private void ReCalcSalary()
        {
            if (!Navigator.Editable) return;
            int x_Month = 0;
            int.TryParse(vshNavigator1["xMonth"].ToString(), out x_Month);
            if (x_Month == 0) x_Month = 7;
            // The cutoff is the first day of the chosen month in the current year, or tbDate when
            // that is earlier; the two dates are compared as text.
            string MyEndDate = Util.xCurYear + "/" + x_Month.ToString("00") + "/" + 1.ToString("00");
            MyEndDate = (tbDate.Date.CompareTo(MyEndDate) < 0) ? tbDate.Date : MyEndDate;

            // Loads the latest contract of each person up to the cutoff, for the selected center,
            // or -1 when none is selected.
            spSalaryContract_LastForPersonsTableAdapter.Fill(dsSalaryCreditPro1.spSalaryContract_LastForPersons, -1, MyEndDate, (int)(cmxCenter.SelectedValue ?? -1));
            // For each contract, the first row of that person that still has no contract receives
            // it. Rows that already have a contract keep it.
            foreach (var r in dsSalaryCreditPro1.spSalaryContract_LastForPersons)
                if (bsSalaryCreditDetailsPro.Cast<DataRowView>().Any(x => x["xSalaryContract_"].ToString() == "" && (x.Row["xPersonel_"] ?? "-1").ToString() == r.xPersonel_.ToString()))
                {
                    var r2 = (dsSalaryCreditPro.spSalaryCreditDetailsPro_SelectRow)bsSalaryCreditDetailsPro.Cast<DataRowView>().First(x => x["xSalaryContract_"].ToString() == "" && (x.Row["xPersonel_"] ?? "-1").ToString() == r.xPersonel_.ToString()).Row;
                    r2["xSalaryContract_"] = r["xContract_"];
                }
            dg.EndEdit();
            bsSalaryCreditDetailsPro.EndEdit();
            if (dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.Any(x => x.RowState != DataRowState.Deleted && x["xSalaryContract_"].ToString() == ""))
                MsgLib.Alarm("بعضی اشخاص فاقد قرارداد شامل این تاریخ جاری می باشد.");
            // Rows whose contract column is still empty are colored red.
            dg.SetRowBackColor(Color.Red, xSalaryContract_.Index, "");
            // CalcPrice reads tSalaryItemFormula, so the table is loaded again before the loop.
            tSalaryItemFormulaTableAdapter.Fill(dsSalaryCreditPro1.tSalaryItemFormula);
            RemoveEmptyRow();
            foreach (var r in dsSalaryCreditPro1.spSalaryCreditDetailsPro_Select.Where(x => x.RowState != DataRowState.Deleted))
            {
                // Each call loads the row's contract items again and works out every step.
                CalcPrice(r, false, true);
            }
            dg.EndEdit();
            bsSalaryCreditDetailsPro.EndEdit();
            vshNavigator2.EndEdit();
            dg.Focus();
            SetRow();
        }

        private void rbShowSalary_CheckedChanged(object sender, EventArgs e)
        {
            SetVisible();
        }

        private void rbShow_CheckedChanged(object sender, EventArgs e)
        {
            SetVisible();
        }

        private void btnResetArticle_Click(object sender, EventArgs e)
        {
            long xSalaryCreditPro_ = 0;
            // An id that is missing or will not parse gives 0.
            long.TryParse(Convert.ToString(Navigator["x_"]), out xSalaryCreditPro_);
            // xSalaryCreditPro_ is a parsed long, so the concatenated command contains only digits.
            // An unparsable id sends 0.
            DataTier.GetTableData("Exec spSalaryCreditPro_ResetArticle @x_ = " + xSalaryCreditPro_, CommandType.Text);
            MsgLib.Note("سند حسابداری به شماره" + tbArticleNo.Text + " با موفقیت بازنشانی شد.");
        }

        protected override void Dispose(bool disposing)
        {
            // Frees the designer components, then the base form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
