using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace Lib
{
    /// <summary>Runs SQL on the organisation's database.</summary>
    public static class DataTier
    {
        /// <summary>Runs the command text and returns its first result in a table (the given one when passed).</summary>
        public static DataTable GetTableData(string sql, CommandType commandType = CommandType.Text, DataTable table = null)
        {
            return Fill(table ?? new DataTable(), sql, commandType);
        }

        /// <summary>Runs parameterised SQL: arguments are ("@name", value) pairs.</summary>
        public static DataTable Query(string sql, params object[] arguments)
        {
            return Fill(new DataTable(), sql, CommandType.Text, arguments);
        }

        static DataTable Fill(DataTable table, string sql, CommandType commandType, params object[] arguments)
        {
            using (var connection = new SqlConnection(Datum.Organ.GetConnectionStr()))
            using (var command = new SqlCommand(sql, connection) { CommandType = commandType, CommandTimeout = 0 })
            {
                for (int i = 0; i + 1 < arguments.Length; i += 2)
                    command.Parameters.AddWithValue((string)arguments[i], arguments[i + 1] ?? DBNull.Value);
                new SqlDataAdapter(command).Fill(table);
                return table;
            }
        }
    }

    public static class Datum
    {
        /// <summary>A data-validation check: the column must not be left empty.</summary>
        public class DVC
        {
            public DVC(string column, string message)
            {
                Column = column;
                Message = message;
            }

            public string Column { get; }
            public string Message { get; }
        }

        /// <summary>Checks the rows of the binding source against the checks; the first failing one is shown and cancels.</summary>
        public static void SetDVC(List<DVC> checks, BindingSource source, CancelEventArgs e)
        {
            if (checks == null || e.Cancel)
                return;
            foreach (DVC check in checks)
                foreach (DataRowView row in source.List.OfType<DataRowView>())
                    if (row.Row.Table.Columns.Contains(check.Column) && row[check.Column].ToString() == "")
                    {
                        MsgLib.Alarm(check.Message);
                        e.Cancel = true;
                        return;
                    }
        }

        /// <summary>The organisation whose database the program works on.</summary>
        public static class Organ
        {
            public static string ConnectionStr { get; set; } = "";

            public static string GetConnectionStr()
            {
                return ConnectionStr;
            }
        }

        public static class Transmit
        {
            /// <summary>
            /// Appends the source's rows to the target, copying the columns whose names match; the
            /// copies come in unchanged, as a snapshot rather than edits.
            /// </summary>
            public static void TableCopyContentPro(DataTable target, DataTable source)
            {
                var columns = target.Columns.Cast<DataColumn>().Where(c => c.Expression == "" && source.Columns.Contains(c.ColumnName)).ToList();
                foreach (DataRow row in source.Rows)
                {
                    if (row.RowState == DataRowState.Deleted)
                        continue;
                    DataRow copy = target.NewRow();
                    foreach (DataColumn column in columns)
                        copy[column] = row[column.ColumnName];
                    target.Rows.Add(copy);
                    copy.AcceptChanges();
                }
            }
        }
    }

    /// <summary>A financial period (tPeriod) and its database.</summary>
    public class Period
    {
        public int xPeriod_ { get; set; }
        public string xName { get; set; }
        public int xYear { get; set; }
        public string xStartDate { get; set; }
        public string xEndDate { get; set; }
        public string xDbName { get; set; }
        public bool xIsClosed { get; set; }

        /// <summary>The database of the period before the current one ("" when there is none).</summary>
        public static string GetOldPeriodDBName()
        {
            DataTable t = DataTier.Query("select top 1 xDbName from tPeriod where xStartDate < @xStartDate order by xStartDate desc", "@xStartDate", Util.xCurPeriodStartDate);
            return t.Rows.Count == 0 ? "" : t.Rows[0][0].ToString();
        }

        /// <summary>The periods that overlap the dates fromDate..toDate, in start-date order.</summary>
        public static List<Period> GetPeriodsOfTimePeriod(string fromDate, string toDate)
        {
            DataTable t = DataTier.Query("select x_, xName, xYear, xStartDate, xEndDate, xDbName, xIsClosed from tPeriod where xEndDate >= @xFromDate and xStartDate <= @xToDate order by xStartDate",
                "@xFromDate", fromDate, "@xToDate", toDate);
            return t.Rows.Cast<DataRow>().Select(r => new Period
            {
                xPeriod_ = Convert.ToInt32(r["x_"]),
                xName = r["xName"].ToString(),
                xYear = r["xYear"] == DBNull.Value ? 0 : Convert.ToInt32(r["xYear"]),
                xStartDate = r["xStartDate"].ToString(),
                xEndDate = r["xEndDate"].ToString(),
                xDbName = r["xDbName"].ToString(),
                xIsClosed = r["xIsClosed"] != DBNull.Value && Convert.ToBoolean(r["xIsClosed"])
            }).ToList();
        }
    }

    public static class ListToTable
    {
        /// <summary>One column per public property of T, one row per item.</summary>
        public static DataTable ToDataTable<T>(List<T> items)
        {
            var properties = typeof(T).GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0).ToList();
            var table = new DataTable(typeof(T).Name);
            foreach (var p in properties)
                table.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            foreach (T item in items)
                table.Rows.Add(properties.Select(p => p.GetValue(item, null) ?? DBNull.Value).ToArray());
            return table;
        }
    }
}
