using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Lib
{
    /// <summary>
    /// The signed-in user and period, today's Persian date and the program-wide switches.
    /// </summary>
    public static class Util
    {
        public static int xCurUser_ { get; set; }
        public static int xCurPeriod_ { get; set; }
        public static int xCurYear { get; set; }
        public static int xCurPeriodYaer { get { return xCurYear; } set { xCurYear = value; } }
        public static string xCurPeriodStartDate { get; set; } = "";
        public static string xCurPeriodEndDate { get; set; } = "";
        public static bool xIsClosedPeriod { get; set; }
        /// <summary>The date range the user last asked for in a report.</summary>
        public static string xUserStartDate { get; set; } = "";
        public static string xUserEndDate { get; set; } = "";
        public static string xUserLastDate { get { return xUserEndDate; } set { xUserEndDate = value; } }
        public static bool xEnableCostCenter { get; set; } = true;
        /// <summary>The report folder, ending with a path separator.</summary>
        public static string FReportPath { get; set; } = "";

        static readonly PersianCalendar calendar = new PersianCalendar();

        /// <summary>The date in the Persian calendar as yyyy/MM/dd.</summary>
        public static string PersianDate(DateTime date)
        {
            return calendar.GetYear(date).ToString("0000") + "/" + calendar.GetMonth(date).ToString("00") + "/" + calendar.GetDayOfMonth(date).ToString("00");
        }

        /// <summary>Today in the Persian calendar as yyyy/MM/dd.</summary>
        public static string xCurDate { get { return PersianDate(DateTime.Now); } }

        /// <summary>Today's Persian month as two digits, e.g. "09".</summary>
        public static string xCurMonth { get { return calendar.GetMonth(DateTime.Now).ToString("00"); } }

        /// <summary>Whether the current period's year has 30 days in its twelfth month.</summary>
        public static bool CurYearIsLeapYear { get { return calendar.IsLeapYear(xCurYear > 0 ? xCurYear : calendar.GetYear(DateTime.Now)); } }
    }

    /// <summary>Signing in: the user and the current period, taken from the database.</summary>
    public static class Login
    {
        /// <summary>The signed-in period (its year) and user.</summary>
        public static class CrdBase
        {
            public static int Period { get; set; }
            public static string UserName { get; set; }
        }

        /// <summary>
        /// Loads the active user of that name and the period holding today's date (else the
        /// latest one) into CrdBase and Util; false when there is no such user.
        /// </summary>
        public static bool SignIn(string userName)
        {
            DataTable user = DataTier.Query("select x_, xUserName from SecUser where xUserName = @xUserName and isnull(xIsActive, 1) = 1", "@xUserName", userName);
            if (user.Rows.Count == 0)
                return false;
            string today = Util.xCurDate;
            const string columns = "select top 1 x_, xYear, xStartDate, xEndDate, xIsClosed from tPeriod ";
            DataTable period = DataTier.Query(columns + "where xStartDate <= @xDate and xEndDate >= @xDate order by xStartDate desc", "@xDate", today);
            if (period.Rows.Count == 0)
                period = DataTier.Query(columns + "order by xStartDate desc");
            if (period.Rows.Count == 0)
                return false;
            DataRow p = period.Rows[0];
            Util.xCurUser_ = Convert.ToInt32(user.Rows[0]["x_"]);
            Util.xCurPeriod_ = Convert.ToInt32(p["x_"]);
            Util.xCurYear = Convert.ToInt32(p["xYear"]);
            Util.xCurPeriodStartDate = p["xStartDate"].ToString();
            Util.xCurPeriodEndDate = p["xEndDate"].ToString();
            Util.xIsClosedPeriod = p["xIsClosed"] != DBNull.Value && Convert.ToBoolean(p["xIsClosed"]);
            Util.xUserStartDate = Util.xCurPeriodStartDate;
            Util.xUserEndDate = today.CompareTo(Util.xCurPeriodEndDate) > 0 ? Util.xCurPeriodEndDate : today;
            CrdBase.Period = Util.xCurYear;
            CrdBase.UserName = userName;
            return true;
        }
    }

    /// <summary>Which program and edition is running.</summary>
    public static class Info
    {
        public enum Programs { General, ValdanoSalaryPro }
        public enum EditionMode { AllEditions, OnlyPackageEdition }

        public static Programs CurrentProgram { get; set; } = Programs.General;
    }

    /// <summary>Right-to-left message boxes.</summary>
    public static class MsgLib
    {
        const MessageBoxOptions Rtl = MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign;

        public static void Alarm(string text)
        {
            MessageBox.Show(text, "هشدار", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, Rtl);
        }

        public static void Note(string text)
        {
            MessageBox.Show(text, "پیام", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, Rtl);
        }

        public static DialogResult Question(string text, MessageBoxButtons buttons = MessageBoxButtons.YesNo)
        {
            return MessageBox.Show(text, "سوال", buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, Rtl);
        }
    }

    public static class Error
    {
        /// <summary>Tells the user what failed and why.</summary>
        public static void Handle(string text, Exception ex)
        {
            MsgLib.Alarm(text + Environment.NewLine + ex.Message);
        }
    }

    public static class Permission
    {
        /// <summary>What the user may do on a form; the designers create it with every right.</summary>
        public class CanUser
        {
            public CanUser() : this(true, true, true, true, true) { }

            public CanUser(bool canView, bool canInsert, bool canUpdate, bool canDelete, bool canPrint)
            {
                CanView = canView;
                CanInsert = canInsert;
                CanUpdate = canUpdate;
                CanDelete = canDelete;
                CanPrint = canPrint;
            }

            public bool CanView { get; set; }
            public bool CanInsert { get; set; }
            public bool CanUpdate { get; set; }
            public bool CanDelete { get; set; }
            public bool CanPrint { get; set; }

            /// <summary>A right is kept only when both sides grant it.</summary>
            public static CanUser operator &(CanUser a, CanUser b)
            {
                if (a == null || b == null)
                    return a ?? b;
                return new CanUser(a.CanView && b.CanView, a.CanInsert && b.CanInsert, a.CanUpdate && b.CanUpdate, a.CanDelete && b.CanDelete, a.CanPrint && b.CanPrint);
            }
        }
    }

    /// <summary>A form's own keyboard shortcuts (frmBase.PrivateShortcuts).</summary>
    public static class GeneralMenu
    {
        public enum Enablity { Always, jAlways = Always }

        public class mnItem
        {
            public mnItem(string text, EventHandler handler, Keys keys, Enablity enablity)
            {
                Text = text;
                Handler = handler;
                Keys = keys;
                Enablity = enablity;
            }

            public string Text { get; }
            public EventHandler Handler { get; }
            public Keys Keys { get; }
            public Enablity Enablity { get; }
        }
    }

    /// <summary>Shared control enumerations; the forms of this program import it but name none.</summary>
    public static class ControlEnums
    {
    }

    public enum PrintKind { Print, Preview }

    /// <summary>Settings kept in the database, keyed by the enum member's name.</summary>
    public static class Registery
    {
        public enum SR
        {
            AccessToChangeYear,
            DefaultEid,
            DefaultEidPrice,
            DefaultEidTax,
            EidPriceIsLimited,
            OtaqeAzadForKarmandan,
            PrdEstimationAndDetails_BestSellerProductionIncRate2,
            PrdEstimationAndDetails_MatterIsBestSellerPeriod,
            PrdEstimationAndDetails_MatterIsBestSellerRate,
            PrdEstimationAndDetails_MatterOrderPointIncRate,
            PrdEstimationAndDetails_MatterProductionIncRate,
            PrdEstimationAndDetails_xGroup,
            ShowInsurance_20_Percent,
            TimeIsDecimal,
            آخرین_کد_مشخص_شده_در_گزارش_تسهیم,
            آخرین_گروه_مشخص_شده_در_گزارش_تسهیم
        }

        public enum STR
        {
            PrintCountOfPayment_
        }

        /// <summary>Settings of the whole system (tSystemRecord).</summary>
        public static readonly SystemRecords SystemRecord = new SystemRecords();
        /// <summary>Settings of this computer (tStationRecord, station = machine name).</summary>
        public static readonly StationRecords StationRecord = new StationRecords();

        public class SystemRecords
        {
            /// <summary>A missing setting reads as "".</summary>
            public string this[SR key]
            {
                get { return Read(DataTier.Query("select xValue from tSystemRecord where xKey = @xKey", "@xKey", key.ToString())); }
                set
                {
                    DataTier.Query("if exists (select * from tSystemRecord where xKey = @xKey) update tSystemRecord set xValue = @xValue where xKey = @xKey "
                        + "else insert into tSystemRecord (xKey, xValue) values (@xKey, @xValue)", "@xKey", key.ToString(), "@xValue", value);
                }
            }
        }

        public class StationRecords
        {
            public string this[STR key]
            {
                get { return Read(DataTier.Query("select xValue from tStationRecord where xStation = @xStation and xKey = @xKey", "@xStation", Environment.MachineName, "@xKey", key.ToString())); }
                set
                {
                    DataTier.Query("if exists (select * from tStationRecord where xStation = @xStation and xKey = @xKey) update tStationRecord set xValue = @xValue where xStation = @xStation and xKey = @xKey "
                        + "else insert into tStationRecord (xStation, xKey, xValue) values (@xStation, @xKey, @xValue)", "@xStation", Environment.MachineName, "@xKey", key.ToString(), "@xValue", value);
                }
            }
        }

        static string Read(DataTable t)
        {
            return t.Rows.Count == 0 ? "" : t.Rows[0][0].ToString();
        }
    }
}
