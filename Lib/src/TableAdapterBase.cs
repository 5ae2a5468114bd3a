using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Lib
{
    /// <summary>
    /// What the hand-written TableAdapters beside each typed DataSet have in common: the
    /// connection, ClearBeforeFill, filling a table from a stored procedure, and writing a
    /// table's changed rows back to one database table.
    /// </summary>
    public class TableAdapterBase : Component
    {
        SqlConnection connection;

        public SqlConnection Connection
        {
            get { return connection ?? (connection = new SqlConnection(Datum.Organ.GetConnectionStr())); }
            set { connection = value; }
        }

        public bool ClearBeforeFill { get; set; } = true;

        /// <summary>Runs the procedure with its named arguments ("@name", value, ...) into the table.</summary>
        protected int FillByProcedure(DataTable table, string procedure, params object[] arguments)
        {
            return Fill(table, new SqlCommand(procedure, Connection) { CommandType = CommandType.StoredProcedure }, arguments);
        }

        /// <summary>Runs a select over tables and views with its named arguments into the table.</summary>
        protected int FillBySelect(DataTable table, string select, params object[] arguments)
        {
            return Fill(table, new SqlCommand(select, Connection), arguments);
        }

        int Fill(DataTable table, SqlCommand command, object[] arguments)
        {
            for (int i = 0; i + 1 < arguments.Length; i += 2)
                command.Parameters.AddWithValue((string)arguments[i], arguments[i + 1] ?? DBNull.Value);
            if (ClearBeforeFill)
                table.Clear();
            return new SqlDataAdapter(command).Fill(table);
        }

        /// <summary>Runs the SQL, with @x_ the key, for each deleted row of the table: it removes what belongs to that row.</summary>
        protected void DeleteWithRows(DataTable table, string sql)
        {
            DeleteWithRows(table.Select(null, null, DataViewRowState.Deleted), sql);
        }

        protected void DeleteWithRows(DataRow[] rows, string sql)
        {
            foreach (DataRow r in rows.Where(r => r.RowState == DataRowState.Deleted))
            {
                var command = new SqlCommand(sql, Connection);
                command.Parameters.AddWithValue("@x_", r["x_", DataRowVersion.Original]);
                Connection.Open();
                try { command.ExecuteNonQuery(); }
                finally { Connection.Close(); }
            }
        }

        /// <summary>
        /// Writes the added, changed and deleted rows to the database table: the identity key
        /// comes back into each new row, so detail rows follow their master through a cascading
        /// relation.
        /// </summary>
        protected int UpdateTable(DataRow[] rows, string tableName, string key, params string[] columns)
        {
            if (rows.Length == 0)
                return 0;
            DataTable table = rows[0].Table;
            Func<string, SqlParameter> parameter = c => new SqlParameter("@" + c, SqlType(table.Columns[c].DataType)) { SourceColumn = c };
            var insert = new SqlCommand("insert into " + tableName + " (" + string.Join(", ", columns) + ") values (" + string.Join(", ", columns.Select(c => "@" + c)) + "); select " + key + " from " + tableName + " where " + key + " = SCOPE_IDENTITY()", Connection);
            insert.Parameters.AddRange(columns.Select(parameter).ToArray());
            insert.UpdatedRowSource = UpdateRowSource.FirstReturnedRecord;
            var update = new SqlCommand("update " + tableName + " set " + string.Join(", ", columns.Select(c => c + " = @" + c)) + " where " + key + " = @Original_" + key, Connection);
            update.Parameters.AddRange(columns.Select(parameter).ToArray());
            update.Parameters.Add(new SqlParameter("@Original_" + key, SqlDbType.Int) { SourceColumn = key, SourceVersion = DataRowVersion.Original });
            var delete = new SqlCommand("delete from " + tableName + " where " + key + " = @Original_" + key, Connection);
            delete.Parameters.Add(new SqlParameter("@Original_" + key, SqlDbType.Int) { SourceColumn = key, SourceVersion = DataRowVersion.Original });
            var adapter = new SqlDataAdapter { InsertCommand = insert, UpdateCommand = update, DeleteCommand = delete };
            return adapter.Update(rows);
        }

        protected int UpdateTable(DataTable table, string tableName, string key, params string[] columns)
        {
            return UpdateTable(table.Select(null, null, DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted), tableName, key, columns);
        }

        static SqlDbType SqlType(Type type)
        {
            return type == typeof(int) ? SqlDbType.Int : type == typeof(long) ? SqlDbType.BigInt : type == typeof(bool) ? SqlDbType.Bit
                : type == typeof(decimal) ? SqlDbType.Decimal : type == typeof(double) ? SqlDbType.Float : type == typeof(DateTime) ? SqlDbType.DateTime
                : type == typeof(byte[]) ? SqlDbType.VarBinary : SqlDbType.NVarChar;
        }
    }
}
