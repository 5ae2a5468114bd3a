// Stand-in for Microsoft SQL Server that hands the SQL to SQLite (it is not the real product).
// A client session: its SQLite connection, catalog of procedures/functions/triggers, helper SQL functions.
using System.Globalization;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using SQLitePCL;

namespace SqlStub;

sealed class Var { public SqlT T; public object V; }

sealed class Scope
{
  public readonly Dictionary<string, Var> Vars = new(StringComparer.OrdinalIgnoreCase);
  public bool NoCount; public object ScopeId, Ret;
  public Var Find(string n) => Vars.TryGetValue(n, out var v) ? v : throw new SqlErr($"Must declare the scalar variable \"{n}\".", 137);
}

sealed class Res { public string[] Names, Decls; public List<object[]> Rows = new(); }

sealed class Session
{
  public static string Dir, DefaultDb = "_Accounting";
  public static readonly object Gate = new();
  public static int SchemaVer;
  static readonly Dictionary<string, TSqlScript> parsed = new();
  static readonly TSql160Parser parser = new(true);
  const StringComparison OIC = StringComparison.OrdinalIgnoreCase;

  public string Db, LoginDb; SqliteConnection C; public sqlite3 H;
  public Sink Out = new();
  public long RowCount; public object Identity; public string ErrMsg; public int ErrNum;
  public bool NoCount, FmtOnly;
  public readonly Interp I;
  public (string Table, bool Fire)? PendingBulk;
  readonly HashSet<string> att = new(StringComparer.OrdinalIgnoreCase);
  readonly Dictionary<string, object> cache = new(); int cacheVer = -1;

  public Session(string db) { I = new Interp(this); LoginDb = db; Open(db); }

  public static string FileOf(string db) => Path.Combine(Dir, db + ".db");
  const string ObjTable = "__objects(name TEXT PRIMARY KEY COLLATE NOCASE, type TEXT, parent TEXT COLLATE NOCASE, text TEXT)";

  public void Open(string db)
  {
    C?.Dispose(); att.Clear();
    Db = db; NoCount = false; FmtOnly = false;
    C = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = FileOf(db), Pooling = false }.ToString());
    C.Open(); H = C.Handle;
    Run("PRAGMA journal_mode=WAL; PRAGMA synchronous=OFF; PRAGMA busy_timeout=10000;" +
      "CREATE TABLE IF NOT EXISTS " + ObjTable + ";" +
      @"CREATE TEMP VIEW sys_objects AS SELECT name COLLATE NOCASE AS name, (CASE type WHEN 'table' THEN 'U' ELSE 'V' END) COLLATE NOCASE AS type,
        rowid AS object_id, 1 AS schema_id FROM main.sqlite_master WHERE type IN ('table','view')
        AND name NOT LIKE 'sqlite!_%' ESCAPE '!' AND name NOT LIKE '!_!_%' ESCAPE '!'
       UNION ALL SELECT name, type COLLATE NOCASE, 100000 + rowid, 1 FROM main.__objects;
       CREATE TEMP VIEW sys_tables AS SELECT * FROM sys_objects WHERE type = 'U';
");
    Funcs.Register(this);
  }

  public void Close() => C?.Dispose();

  public void Attach(string db)
  {
    if (db.Equals(Db, OIC) || att.Contains(db)) return;
    Run($"ATTACH DATABASE '{FileOf(db).Replace("'", "''")}' AS \"{db}\"; CREATE TABLE IF NOT EXISTS \"{db}\"." + ObjTable);
    att.Add(db);
  }

  public void Run(string sql)
  {
    if (raw.sqlite3_exec(H, sql, out string err) != 0) throw Err(err);
  }

  public static SqlErr Err(string m)
  {
    if (m.StartsWith("no such table: ")) return new SqlErr($"Invalid object name '{m[15..]}'.", 208);
    if (m.StartsWith("no such column: ")) return new SqlErr($"Invalid column name '{m[16..]}'.", 207);
    // Any UNIQUE failure becomes 2627 here; SQL Server raises 2601 for a duplicate in a unique
    // index and names the constraint or index and the table in its messages.
    if (m.StartsWith("UNIQUE constraint failed")) return new SqlErr($"Violation of PRIMARY KEY or UNIQUE KEY constraint. Cannot insert duplicate key ({m[26..]}).", 2627);
    if (m.StartsWith("NOT NULL constraint failed: ")) return new SqlErr($"Cannot insert the value NULL into column '{m[28..]}'; column does not allow nulls.", 515);
    return new SqlErr(m, m.Contains("syntax error") ? 102 : 50000);
  }

  SqlErr Err() => Err(raw.sqlite3_errmsg(H).utf8_to_string());

  static void Bind(sqlite3_stmt st, int i, object v)
  {
    switch (v)
    {
      case null: raw.sqlite3_bind_null(st, i); break;
      case long l: raw.sqlite3_bind_int64(st, i, l); break;
      case int n: raw.sqlite3_bind_int64(st, i, n); break;
      case double d: raw.sqlite3_bind_double(st, i, d); break;
      case byte[] b: raw.sqlite3_bind_blob(st, i, b); break;
      default: raw.sqlite3_bind_text(st, i, SqlT.Str(v)); break;
    }
  }

  // Run one statement; named parameters (@x) come from the scope, '?' from args.
  public Res Query(string sql, Scope sc, params object[] args)
  {
    if (raw.sqlite3_prepare_v2(H, sql, out sqlite3_stmt st, out string _) != 0) throw Err();
    try
    {
      int np = raw.sqlite3_bind_parameter_count(st), k = 0;
      for (int i = 1; i <= np; i++)
      {
        var name = raw.sqlite3_bind_parameter_name(st, i).utf8_to_string();
        Bind(st, i, name == null || name.StartsWith("?") ? args[k++] : sc.Find(name).V);
      }
      int nc = raw.sqlite3_column_count(st);
      var r = new Res { Names = new string[nc], Decls = new string[nc] };
      for (int i = 0; i < nc; i++)
      {
        r.Names[i] = raw.sqlite3_column_name(st, i).utf8_to_string();
        r.Decls[i] = raw.sqlite3_column_decltype(st, i).utf8_to_string();
      }
      for (int rc; (rc = raw.sqlite3_step(st)) != raw.SQLITE_DONE;)
      {
        if (rc != raw.SQLITE_ROW) throw Err();
        var row = new object[nc];
        for (int i = 0; i < nc; i++)
          row[i] = raw.sqlite3_column_type(st, i) switch
          {
            raw.SQLITE_INTEGER => raw.sqlite3_column_int64(st, i),
            raw.SQLITE_FLOAT => raw.sqlite3_column_double(st, i),
            raw.SQLITE_TEXT => raw.sqlite3_column_text(st, i).utf8_to_string(),
            raw.SQLITE_BLOB => raw.sqlite3_column_blob(st, i).ToArray(),
            _ => null
          };
        r.Rows.Add(row);
      }
      return r;
    }
    finally { raw.sqlite3_finalize(st); }
  }

  public void Use(string db)
  {
    var old = Db; Open(db);
    Tds.Env(Out.B, 1, db, old);
  }

  // one prepared INSERT run for many rows, in one transaction
  public void InsertMany(string sql, List<object[]> rows)
  {
    bool tx = raw.sqlite3_get_autocommit(H) != 0;
    if (tx) Run("BEGIN");
    try
    {
      if (raw.sqlite3_prepare_v2(H, sql, out sqlite3_stmt st, out string _) != 0) throw Err();
      try
      {
        foreach (var row in rows)
        {
          raw.sqlite3_reset(st);
          for (int i = 0; i < row.Length; i++) Bind(st, i + 1, row[i]);
          if (raw.sqlite3_step(st) != raw.SQLITE_DONE) throw Err();
        }
      }
      finally { raw.sqlite3_finalize(st); }
      if (tx) Run("COMMIT");
    }
    catch { if (tx) Run("ROLLBACK"); throw; }
  }

  public object Scalar(string sql, params object[] args)
  {
    var r = Query(sql, null, args);
    return r.Rows.Count > 0 ? r.Rows[0][0] : null;
  }

  public int Changes => raw.sqlite3_changes(H);
  public long LastRowid => raw.sqlite3_last_insert_rowid(H);

  // ---- parsing with a cache ----
  public static TSqlScript Parse(string sql)
  {
    lock (parsed)
    {
      if (parsed.TryGetValue(sql, out var s)) return s;
      var f = parser.Parse(new StringReader(sql), out IList<ParseError> errs);
      if (errs.Count > 0) throw new SqlErr($"{errs[0].Message} (line {errs[0].Line})", 102);
      if (parsed.Count > 2000) parsed.Clear();
      return parsed[sql] = (TSqlScript)f;
    }
  }

  public static string Text(TSqlFragment f)
  {
    var sb = new System.Text.StringBuilder();
    for (int i = f.FirstTokenIndex; i <= f.LastTokenIndex; i++) sb.Append(f.ScriptTokenStream[i].Text);
    return sb.ToString();
  }

  // ---- catalog (per database) ----
  T Cached<T>(string key, Func<T> make)
  {
    if (cacheVer != SchemaVer) { cache.Clear(); cacheVer = SchemaVer; }
    if (!cache.TryGetValue(key, out var v)) cache[key] = v = make();
    return (T)v;
  }

  public string Pfx(string db) => db == null || db.Equals(Db, OIC) ? "main." : $"\"{db}\".";

  public TSqlStatement GetObject(string db, string name, out string type)
  {
    if (db != null) Attach(db);
    var r = Query($"SELECT type, text FROM {Pfx(db)}__objects WHERE name = ?", null, name);
    type = null;
    if (r.Rows.Count == 0) return null;
    type = (string)r.Rows[0][0];
    return Parse((string)r.Rows[0][1]).Batches[0].Statements[0];
  }

  public List<TriggerStatementBody> Triggers(string table) => Cached("tr:" + table.ToLowerInvariant(), () =>
    Query("SELECT text FROM main.__objects WHERE type = 'TR' AND parent = ?", null, table).Rows
      .Select(r => (TriggerStatementBody)Parse((string)r[0]).Batches[0].Statements[0]).ToList());

  // name and declared type of each column of a table (temp tables first)
  public List<(string Name, string Decl)> Columns(string table, string db = null) => Cached("col:" + db + "." + table.ToLowerInvariant(), () =>
  {
    bool other = db != null && !db.Equals(Db, OIC) && !db.Equals("tempdb", OIC);
    if (other) Attach(db);
    return Query("SELECT name, type FROM pragma_table_info(?" + (other ? ", ?)" : ")"), null, other ? new object[] { table, db } : new object[] { table }).Rows
      .Select(r => ((string)r[0], (string)r[1])).ToList();
  });

  /// <summary>
  /// Any column declared INTEGER counts as an identity here; in SQL Server identity is a column
  /// property of its own, not implied by the type.
  /// </summary>
  public bool HasIdentity(string table) => Columns(table).Any(c => c.Decl == "INTEGER");

}

// SQL functions that SQLite lacks or spells otherwise.
static class Funcs
{
  static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

  static object Val(sqlite3_value v) => raw.sqlite3_value_type(v) switch
  {
    raw.SQLITE_INTEGER => raw.sqlite3_value_int64(v),
    raw.SQLITE_FLOAT => raw.sqlite3_value_double(v),
    raw.SQLITE_TEXT => raw.sqlite3_value_text(v).utf8_to_string(),
    raw.SQLITE_BLOB => raw.sqlite3_value_blob(v).ToArray(),
    _ => null
  };

  static void Fn(sqlite3 h, string name, int n, Func<object[], object> f, bool det = true) =>
    raw.sqlite3_create_function(h, name, n, raw.SQLITE_UTF8 | (det ? raw.SQLITE_DETERMINISTIC : 0), null, (ctx, _, args) =>
    {
      try
      {
        switch (f(args.Select(Val).ToArray()))
        {
          case null: raw.sqlite3_result_null(ctx); break;
          case long l: raw.sqlite3_result_int64(ctx, l); break;
          case int i: raw.sqlite3_result_int64(ctx, i); break;
          case bool b: raw.sqlite3_result_int64(ctx, b ? 1 : 0); break;
          case double d: raw.sqlite3_result_double(ctx, d); break;
          case byte[] b: raw.sqlite3_result_blob(ctx, b); break;
          case var o: raw.sqlite3_result_text(ctx, SqlT.Str(o)); break;
        }
      }
      catch (Exception e) { raw.sqlite3_result_error(ctx, e.Message); }
    });

  static bool IsNum(object o) => o is long or double;
  static bool NumText(object o, out double d)
  {
    d = 0; var s = (o as string)?.Trim();
    return s != null && (s.Length == 0 || double.TryParse(s, NumberStyles.Float, Inv, out d));
  }
  static object Num(double d) => d == Math.Floor(d) && Math.Abs(d) < 9e15 ? (long)d : d;
  static double D(object o) => SqlT.ToDbl(o);
  static long L(object o) => SqlT.ToLong(o);

  // T-SQL '+': numbers add, text concatenates, text that reads as a number adds to a number
  public static object Add(object a, object b)
  {
    if (a == null || b == null) return null;
    if (a is long x && b is long y) return x + y;
    if (IsNum(a) && IsNum(b)) return D(a) + D(b);
    // '1.5' + 1 gives 2.5 here; SQL Server converts '1.5' to int and fails.
    if (IsNum(a) && NumText(b, out var db)) return a is long la && db == Math.Floor(db) ? la + (long)db : D(a) + db;
    if (IsNum(b) && NumText(a, out var da)) return b is long lb && da == Math.Floor(da) ? lb + (long)da : D(b) + da;
    // Also reached for a number with text that does not read as one, so 1 + 'abc' gives '1abc';
    // SQL Server fails converting 'abc' to int.
    return SqlT.Str(a) + SqlT.Str(b);
  }

  /// <summary>
  /// Only text is accepted as a date here; SQL Server also takes a number as a count of days, so
  /// YEAR(0) gives 1900.
  /// </summary>
  static DateTime Dt(object o) => o is string s ? DateTime.Parse(s, Inv) : throw new SqlErr("Conversion failed when converting date and/or time.", 241);

  public static void Register(Session s)
  {
    var h = s.H;
    Fn(h, "tsql_add", 2, a => Add(a[0], a[1]));
    Fn(h, "tsql_udf", -1, a => s.I.CallFunction((string)a[0], a[1..]), false);
    Fn(h, "tsql_object_id", 1, a =>
    {
      var n = SqlT.Str(a[0]); if (n == null) return null;
      var parts = n.Split('.').Select(p => p.Trim('[', ']', '"', ' ')).ToArray();
      var name = parts[^1];
      var db = parts.Length >= 3 && parts[0] != "" ? parts[0] : null;
      if (name.StartsWith("#") || "tempdb".Equals(db, StringComparison.OrdinalIgnoreCase))
        return s.Scalar("SELECT rowid FROM temp.sqlite_master WHERE name = ? COLLATE NOCASE", name);
      if (db != null) s.Attach(db);
      var p = s.Pfx(db);
      return s.Scalar($"SELECT rowid FROM {p}sqlite_master WHERE name = ?1 COLLATE NOCASE AND type IN ('table','view') UNION ALL SELECT 100000 + rowid FROM {p}__objects WHERE name = ?1", name);
    }, false);
    Fn(h, "tsql_charindex", -1, a =>
    {
      if (a[0] == null || a[1] == null) return null;
      string f = SqlT.Str(a[0]), t = SqlT.Str(a[1]);
      int st = a.Length > 2 && a[2] != null ? (int)Math.Max(1, L(a[2])) : 1;
      if (st > t.Length) return 0L;
      // The match is always ordinal and case-insensitive; in SQL Server it follows the collation,
      // so a case-sensitive collation makes the search case-sensitive.
      return (long)t.IndexOf(f, st - 1, StringComparison.OrdinalIgnoreCase) + 1;
    });
    // A negative length gives empty text here, for LEFT and RIGHT alike; SQL Server raises an
    // invalid length parameter error.
    Fn(h, "tsql_left", 2, a => a[0] == null || a[1] == null ? null : SqlT.Str(a[0]) is var x && L(a[1]) is var n && n < x.Length ? x[..(int)Math.Max(n, 0)] : SqlT.Str(a[0]));
    Fn(h, "tsql_right", 2, a => a[0] == null || a[1] == null ? null : SqlT.Str(a[0]) is var x && L(a[1]) is var n && n < x.Length ? x[(x.Length - (int)Math.Max(n, 0))..] : SqlT.Str(a[0]));
    Fn(h, "tsql_bit", 1, a => a[0] == null ? null : SqlT.Of(K.Bit).Lite(a[0]));
    Fn(h, "space", 1, a => a[0] == null ? null : new string(' ', (int)Math.Max(0, L(a[0]))));
    // A negative count gives empty text here; SQL Server's REPLICATE returns NULL.
    Fn(h, "replicate", 2, a => a[0] == null || a[1] == null ? null : string.Concat(Enumerable.Repeat(SqlT.Str(a[0]), (int)Math.Max(0, L(a[1])))));
    foreach (var (name, f) in new (string, Func<double, double>)[] { ("floor", Math.Floor), ("ceiling", Math.Ceiling) })
      Fn(h, name, 1, a => a[0] == null ? null : a[0] is long l ? l : Num(f(D(a[0]))));
    Fn(h, "sqrt", 1, a => a[0] == null ? null : Math.Sqrt(D(a[0])));
    // Two integers with a negative exponent give a fraction here, 0.5 for POWER(2, -1); SQL Server
    // keeps the first argument's integer type and returns 0.
    Fn(h, "power", 2, a => a[0] == null || a[1] == null ? null : a[0] is long b && a[1] is long e && e >= 0 ? (long)Math.Pow(b, e) : Math.Pow(D(a[0]), D(a[1])));
    Fn(h, "newid", 0, a => Guid.NewGuid().ToString().ToUpperInvariant(), false);
    Fn(h, "year", 1, a => a[0] == null ? null : (long)Dt(a[0]).Year);
    Fn(h, "month", 1, a => a[0] == null ? null : (long)Dt(a[0]).Month);
    Fn(h, "day", 1, a => a[0] == null ? null : (long)Dt(a[0]).Day);
    Fn(h, "tsql_convert", 3, a =>   // CAST/CONVERT to a date or guid type, or CONVERT(nvarchar, date, style)
    {
      if (a[0] == null) return null;
      if (a[2] != null) return SqlT.Parse((string)a[2]).Lite(a[0]);
      if (a[1] == null || !DateTime.TryParse(SqlT.Str(a[0]), Inv, DateTimeStyles.None, out var d)) return SqlT.Str(a[0]);
      // Any other style, including valid ones such as 0 or 106, gives yyyy-MM-dd HH:mm:ss.fff
      // here; SQL Server writes each valid style in its own form and rejects an unknown style
      // number.
      return L(a[1]) switch
      {
        111 => d.ToString("yyyy/MM/dd", Inv), 112 => d.ToString("yyyyMMdd", Inv), 23 => d.ToString("yyyy-MM-dd", Inv),
        108 or 8 => d.ToString("HH:mm:ss", Inv), 120 or 20 => d.ToString("yyyy-MM-dd HH:mm:ss", Inv),
        101 => d.ToString("MM/dd/yyyy", Inv), 103 => d.ToString("dd/MM/yyyy", Inv),
        _ => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv)
      };
    });
  }
}
