// Stand-in for Microsoft SQL Server that hands the SQL to SQLite (it is not the real product).
// Column/variable types: T-SQL declared types, their SQLite spelling, and value conversions.
using System.Globalization;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlStub;

enum K { Int, BigInt, SmallInt, TinyInt, Bit, Dec, Float, Real, NVar, VarBin, DateTime, Date, Guid }

sealed class SqlErr : Exception
{
  public int Number;
  public SqlErr(string m, int n = 50000) : base(m) { Number = n; }
}

sealed class SqlT
{
  public K K; public int Len = -1; public byte P = 18, S; public bool Ident;
  static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
  public static SqlT Of(K k, int len = -1, int p = 18, int s = 0) => new() { K = k, Len = len, P = (byte)p, S = (byte)s };
  public bool IsNum => K <= K.Real;

  // The declared type written into SQLite: keeps the T-SQL type for the client, and gives decimals REAL affinity.
  public string Decl() => K switch
  {
    K.Int => "int", K.BigInt => "bigint", K.SmallInt => "smallint", K.TinyInt => "tinyint", K.Bit => "bit",
    K.Dec => $"real_decimal({P},{S})", K.Float => "float", K.Real => "real",
    K.NVar => Len < 0 ? "nvarchar_max" : $"nvarchar({Len})",
    K.VarBin => Len < 0 ? "varbinary_max" : $"varbinary({Len})",
    K.DateTime => "datetime", K.Date => "date", _ => "uniqueidentifier"
  };

  public static SqlT Parse(string decl)
  {
    if (string.IsNullOrWhiteSpace(decl)) return null;
    if (decl == "INTEGER") return new SqlT { K = K.Int, Ident = true };
    var d = decl.ToLowerInvariant().Replace("[", "").Replace("]", "").Replace("\"", "").Replace(" ", "");
    if (d.StartsWith("real_")) d = d[5..];
    d = d.Replace("_max", "(max)");
    string name = d, a1 = null, a2 = null;
    int i = d.IndexOf('(');
    if (i > 0)
    {
      name = d[..i]; var args = d[(i + 1)..].TrimEnd(')').Split(',');
      a1 = args[0]; if (args.Length > 1) a2 = args[1];
    }
    int L(int def) => a1 == null ? def : a1 == "max" ? -1 : int.TryParse(a1, out var n) ? n : def;
    return name switch
    {
      "int" or "integer" => Of(K.Int), "bigint" => Of(K.BigInt), "smallint" => Of(K.SmallInt), "tinyint" => Of(K.TinyInt), "bit" => Of(K.Bit),
      "decimal" or "numeric" or "dec" => Of(K.Dec, -1, L(18) is var p && p > 0 ? Math.Min(p, 38) : 18, int.TryParse(a2, out var s) ? s : 0),
      "money" => Of(K.Dec, -1, 19, 4), "smallmoney" => Of(K.Dec, -1, 10, 4),
      "float" or "double" => Of(K.Float), "real" => Of(K.Real),
      "nvarchar" or "varchar" or "nchar" or "char" or "character" => Of(K.NVar, L(-1)),
      "ntext" or "text" or "xml" or "time" or "datetimeoffset" or "sql_variant" => Of(K.NVar), "sysname" => Of(K.NVar, 128),
      "varbinary" or "binary" => Of(K.VarBin, L(-1)), "image" or "timestamp" or "rowversion" => Of(K.VarBin),
      "datetime" or "smalldatetime" or "datetime2" => Of(K.DateTime), "date" => Of(K.Date), "uniqueidentifier" => Of(K.Guid),
      _ => null
    };
  }

  public static SqlT FromRef(DataTypeReference r)
  {
    switch (r)
    {
      case SqlDataTypeReference s:
        var name = s.SqlDataTypeOption.ToString();
        if (s.Parameters.Count > 0) name += "(" + string.Join(",", s.Parameters.Select(p => p is MaxLiteral ? "max" : p.Value)) + ")";
        return Parse(name) ?? Of(K.NVar);
      case UserDataTypeReference u: return Parse(u.Name.BaseIdentifier.Value) ?? Of(K.NVar);
      case XmlDataTypeReference: return Of(K.NVar);
    }
    throw new SqlErr("Type not supported by the stand-in: " + r.GetType().Name);
  }

  // ---- values as SQLite keeps them: long, double, string, byte[] or null ----
  public static string Str(object v) => v switch
  {
    null => null, string s => s, double d => d.ToString("R", Inv), byte[] b => Convert.ToHexString(b),
    IFormattable f => f.ToString(null, Inv), _ => v.ToString()
  };

  static bool IsTrue(string s) => s.Equals("true", StringComparison.OrdinalIgnoreCase);
  static bool IsFalse(string s) => s.Equals("false", StringComparison.OrdinalIgnoreCase);

  public static long ToLong(object v, bool strict = false) => v switch
  {
    long l => l, double d => (long)d, bool b => b ? 1 : 0, int i => i,
    string s when long.TryParse(s.Trim(), NumberStyles.Integer, Inv, out var l) => l,
    string s when !strict && double.TryParse(s.Trim(), NumberStyles.Float, Inv, out var d) => (long)d,
    string s when IsTrue(s) => 1, string s when IsFalse(s) => 0,
    _ => throw new SqlErr($"Conversion failed when converting the value '{Str(v)}' to data type int.", 245)
  };
  public static double ToDbl(object v) => v switch
  {
    long l => l, double d => d, string s when double.TryParse(s.Trim(), NumberStyles.Float, Inv, out var d) => d,
    _ => throw new SqlErr($"Error converting data type nvarchar '{Str(v)}' to numeric.", 8114)
  };
  static DateTime ToDate(object v) => v switch
  {
    DateTime dt => dt,
    string s when DateTime.TryParse(s, Inv, DateTimeStyles.None, out var d) => d,
    _ => throw new SqlErr($"Conversion failed when converting date and/or time from character string '{Str(v)}'.", 241)
  };
  public static string DateStr(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);

  // Coerce to what a variable/column of this type holds in SQLite.
  public object Lite(object v)
  {
    if (v == null || v is DBNull) return null;
    switch (K)
    {
      // Integer columns take the string '2.5' as 2 through the non-strict ToLong and keep values
      // beyond the type's range, where SQL Server fails such a string conversion to int and raises
      // an overflow error for out-of-range values.
      case K.Int: case K.BigInt: case K.SmallInt: case K.TinyInt: return ToLong(v);
      case K.Bit: return ToLong(v) != 0 ? 1L : 0L;
      // Decimals are held as a double rounded to the scale, with the precision never checked,
      // unlike SQL Server's exact decimal, which raises an overflow error for a value that exceeds
      // its precision.
      case K.Dec: return Math.Round(ToDbl(v), S);
      case K.Float: case K.Real: return ToDbl(v);
      // Longer text is cut silently here for columns too, whereas SQL Server cuts only on
      // assignment to a variable and refuses such an insert into a column.
      case K.NVar: var s = Str(v); return Len > 0 && s.Length > Len ? s[..Len] : s;
      case K.VarBin: return v is byte[] ? v : System.Text.Encoding.UTF8.GetBytes(Str(v));
      // A string with '-' at index 4 is kept as it is without being checked as a date, while SQL
      // Server rejects text it cannot read as a datetime.
      case K.DateTime: return v is string ds && ds.Length >= 10 && ds[4] == '-' ? ds : DateStr(ToDate(v));
      case K.Date: return ToDate(v).ToString("yyyy-MM-dd", Inv);
      default: return Str(v);
    }
  }

  // Convert to the .NET value sent to the client for this type (throws if it does not fit).
  public object Net(object v)
  {
    if (v == null || v is DBNull) return null;
    switch (K)
    {
      case K.Int: return checked((int)ToLong(v, true));
      case K.BigInt: return ToLong(v, true);
      case K.SmallInt: return checked((short)ToLong(v, true));
      case K.TinyInt: return checked((byte)ToLong(v, true));
      case K.Bit: return ToLong(v, true) != 0;
      case K.Dec: return v is long l ? (decimal)l : (decimal)ToDbl(v);
      case K.Float: return ToDbl(v);
      case K.Real: return (float)ToDbl(v);
      case K.NVar: return Str(v);
      case K.VarBin: return v is byte[] b ? b : throw new SqlErr("not binary");
      case K.DateTime: case K.Date: return ToDate(v);
      default: return v is byte[] g && g.Length == 16 ? new Guid(g) : Guid.Parse(Str(v));
    }
  }

  static int Scale(decimal m) => (decimal.GetBits(m)[3] >> 16) & 0xFF;

  // The type of a result column that has no declared type, judged from its values.
  public static SqlT Infer(IEnumerable<object> vals)
  {
    bool any = false, big = false, real = false, text = false, bin = false; int scale = 0;
    foreach (var v in vals)
    {
      switch (v)
      {
        case null: continue;
        case long l: any = true; if (l < int.MinValue || l > int.MaxValue) big = true; break;
        case double d: any = true; real = true;
          try { scale = Math.Max(scale, Scale((decimal)d)); } catch { } break;
        case byte[]: bin = true; break;
        default: text = true; break;
      }
    }
    if (text || (bin && any)) return Of(K.NVar);
    if (bin) return Of(K.VarBin);
    if (real) return Of(K.Dec, -1, 38, Math.Min(scale, 10));
    return Of(big ? K.BigInt : K.Int);
  }
}

record Col(string Name, SqlT T);
