// Stand-in for Microsoft SQL Server that hands the SQL to SQLite (it is not the real product).
// MS-TDS 7.4 encoding: packet buffers, tokens, type info and values.
using System.Data.SqlTypes;
using System.Text;

namespace SqlStub;

/// <summary>
/// Writes and parses the byte layout of server replies and client parameters. Buf appends
/// little-endian integers and UTF-16 strings to a growing stream, and Rd reads them back from a
/// byte array through the cursor P. Tds uses both: it writes tokens, column metadata and row
/// values, and it turns client type info and values into the long, double, string or byte array
/// that SQLite keeps.
/// </summary>
sealed class Buf
{
  public readonly MemoryStream M = new();
  public void U8(int b) => M.WriteByte((byte)b);
  public void U16(int v) { U8(v); U8(v >> 8); }
  public void I32(int v) { U16(v); U16(v >> 16); }
  public void I64(long v) { I32((int)v); I32((int)(v >> 32)); }
  public void Raw(byte[] b) => M.Write(b, 0, b.Length);
  public void Uni(string s) => Raw(Encoding.Unicode.GetBytes(s));
  public void BVar(string s) { s ??= ""; U8(s.Length); Uni(s); }
  public void UsVar(string s) { s ??= ""; U16(s.Length); Uni(s); }
  public byte[] ToArray() => M.ToArray();

  // token with a 2-byte length after the token byte
  public void Tok(int type, Action<Buf> body)
  {
    var b = new Buf(); body(b); var d = b.ToArray();
    U8(type); U16(d.Length); Raw(d);
  }
}

sealed class Rd
{
  readonly byte[] d; public int P;
  public Rd(byte[] data) { d = data; }
  public bool More => P < d.Length;
  public int U8() => d[P++];
  public int U16() { int v = d[P] | d[P + 1] << 8; P += 2; return v; }
  public int I32() { int v = BitConverter.ToInt32(d, P); P += 4; return v; }
  public long I64() { long v = BitConverter.ToInt64(d, P); P += 8; return v; }
  public byte[] Bytes(int n) { var b = new byte[n]; Array.Copy(d, P, b, 0, n); P += n; return b; }
  public string Uni(int chars) { var s = Encoding.Unicode.GetString(d, P, chars * 2); P += chars * 2; return s; }
  public string BVar() => Uni(U8());
  public string UsVar() => Uni(U16());
}

// Type info as received from the client (RPC parameters, bulk-load columns).
sealed class Meta
{
  public int Tds, Len, Prec, Scale; public bool Plp;
  public SqlT T;
}

static class Tds
{
  public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
  public const int DONE = 0xFD, DONEPROC = 0xFE, DONEINPROC = 0xFF;
  static readonly DateTime Base1900 = new(1900, 1, 1), Base1 = new(1, 1, 1);

  public static void Done(Buf b, int tok, int status, int cmd, long count)
  { b.U8(tok); b.U16(status); b.U16(cmd); b.I64(count); }

  /// <summary>
  /// The error token here carries the fixed server name SQLSTUB, an empty procedure name, state 1
  /// and line number 1, whereas SQL Server sends its own server name and the failing procedure and
  /// line.
  /// </summary>
  public static void Error(Buf b, string msg, int number, int cls = 16) =>
    b.Tok(0xAA, t => { t.I32(number); t.U8(1); t.U8(cls); t.UsVar(msg); t.BVar("SQLSTUB"); t.BVar(""); t.I32(1); });

  public static void Env(Buf b, int type, string nv, string ov) => b.Tok(0xE3, t => { t.U8(type); t.BVar(nv); t.BVar(ov); });
  public static void EnvBin(Buf b, int type, byte[] nv, byte[] ov) =>
    b.Tok(0xE3, t => { t.U8(type); t.U8(nv.Length); t.Raw(nv); t.U8(ov.Length); t.Raw(ov); });

  static bool IsPlp(SqlT t) => t.K == K.NVar ? (t.Len <= 0 || t.Len > 4000) : t.K == K.VarBin && (t.Len <= 0 || t.Len > 8000);

  public static void TypeInfo(Buf b, SqlT t)
  {
    switch (t.K)
    {
      case K.Int: b.U8(0x26); b.U8(4); break;
      case K.BigInt: b.U8(0x26); b.U8(8); break;
      case K.SmallInt: b.U8(0x26); b.U8(2); break;
      case K.TinyInt: b.U8(0x26); b.U8(1); break;
      case K.Bit: b.U8(0x68); b.U8(1); break;
      case K.Dec: b.U8(0x6A); b.U8(17); b.U8(t.P); b.U8(t.S); break;
      case K.Float: b.U8(0x6D); b.U8(8); break;
      case K.Real: b.U8(0x6D); b.U8(4); break;
      case K.NVar: b.U8(0xE7); b.U16(IsPlp(t) ? 0xFFFF : t.Len * 2); b.Raw(Collation); break;
      case K.VarBin: b.U8(0xA5); b.U16(IsPlp(t) ? 0xFFFF : t.Len); break;
      case K.DateTime: b.U8(0x6F); b.U8(8); break;
      case K.Date: b.U8(0x28); break;
      default: b.U8(0x24); b.U8(16); break;
    }
  }

  public static void ColMeta(Buf b, IList<Col> cols)
  {
    b.U8(0x81); b.U16(cols.Count);
    foreach (var c in cols)
    {
      b.I32(0); b.U16(c.T.Ident ? 0x11 : 0x05);
      TypeInfo(b, c.T); b.BVar(c.Name);
    }
  }

  static void Plp(Buf b, byte[] d)
  {
    b.I64(d.Length); if (d.Length > 0) { b.I32(d.Length); b.Raw(d); }
    b.I32(0);
  }

  // v is the .NET value made by SqlT.Net (or null)
  public static void Value(Buf b, SqlT t, object v)
  {
    bool plp = IsPlp(t);
    if (v == null)
    {
      if (plp) b.I64(-1);
      else if (t.K is K.NVar or K.VarBin) b.U16(0xFFFF);
      else b.U8(0);
      return;
    }
    switch (t.K)
    {
      case K.Int: b.U8(4); b.I32((int)v); break;
      case K.BigInt: b.U8(8); b.I64((long)v); break;
      case K.SmallInt: b.U8(2); b.U16((short)v); break;
      case K.TinyInt: b.U8(1); b.U8((byte)v); break;
      case K.Bit: b.U8(1); b.U8((bool)v ? 1 : 0); break;
      case K.Dec:
        var sd = new SqlDecimal((decimal)v);
        sd = SqlDecimal.AdjustScale(sd, t.S - sd.Scale, true);
        b.U8(17); b.U8(sd.IsPositive ? 1 : 0);
        foreach (var x in sd.Data) b.I32(x);
        break;
      case K.Float: b.U8(8); b.Raw(BitConverter.GetBytes((double)v)); break;
      case K.Real: b.U8(4); b.Raw(BitConverter.GetBytes((float)v)); break;
      case K.NVar: case K.VarBin:
        var d = v as byte[] ?? Encoding.Unicode.GetBytes((string)v);
        if (plp) Plp(b, d); else { b.U16(d.Length); b.Raw(d); }
        break;
      case K.DateTime:
        var dt = (DateTime)v; b.U8(8);
        b.I32((dt.Date - Base1900).Days);
        b.I32((int)Math.Round(dt.TimeOfDay.Ticks / (TimeSpan.TicksPerMillisecond * 10 / 3.0)));
        break;
      case K.Date:
        int days = (((DateTime)v).Date - Base1).Days; b.U8(3); b.U8(days); b.U8(days >> 8); b.U8(days >> 16); break;
      default: b.U8(16); b.Raw(((Guid)v).ToByteArray()); break;
    }
  }

  public static void Row(Buf b, IList<Col> cols, object[] vals)
  {
    b.U8(0xD1);
    for (int i = 0; i < cols.Count; i++) Value(b, cols[i].T, vals[i]);
  }

  // ---- reading type info and values sent by the client ----
  public static Meta ReadType(Rd r, bool bulk)
  {
    var m = new Meta { Tds = r.U8() };
    switch (m.Tds)
    {
      case 0x1F: break;
      case 0x30: case 0x32: m.Len = 1; break;
      case 0x34: m.Len = 2; break;
      case 0x38: case 0x3A: case 0x3B: case 0x7A: m.Len = 4; break;
      case 0x3C: case 0x3D: case 0x3E: case 0x7F: m.Len = 8; break;
      case 0x24: case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: m.Len = r.U8(); break;
      case 0x6A: case 0x6C: case 0x37: case 0x3F: m.Len = r.U8(); m.Prec = r.U8(); m.Scale = r.U8(); break;
      case 0x28: break;
      case 0x2A: m.Scale = r.U8(); break;
      case 0xA5: case 0xAD: m.Len = r.U16(); m.Plp = m.Len == 0xFFFF; break;
      case 0xA7: case 0xAF: case 0xE7: case 0xEF:
        m.Len = r.U16(); m.Plp = m.Len == 0xFFFF; r.Bytes(5); break;
      case 0x22: case 0x23: case 0x63:
        m.Len = r.I32(); if (m.Tds != 0x22) r.Bytes(5);
        if (bulk) r.Uni(r.U16());
        break;
      case 0xF1:
        if (r.U8() == 1) { r.BVar(); r.BVar(); r.UsVar(); }
        m.Plp = true; break;
      default: throw new SqlErr($"TDS type 0x{m.Tds:X2} is not supported by the stand-in.");
    }
    m.T = m.Tds switch
    {
      0x30 => SqlT.Of(K.TinyInt), 0x34 => SqlT.Of(K.SmallInt), 0x38 => SqlT.Of(K.Int), 0x7F => SqlT.Of(K.BigInt),
      0x26 => SqlT.Of(m.Len switch { 1 => K.TinyInt, 2 => K.SmallInt, 8 => K.BigInt, _ => K.Int }),
      0x32 or 0x68 => SqlT.Of(K.Bit),
      0x3B or 0x3E or 0x6D => SqlT.Of(K.Float),
      0x3C or 0x7A or 0x6E => SqlT.Of(K.Dec, -1, 19, 4),
      0x6A or 0x6C or 0x37 or 0x3F => SqlT.Of(K.Dec, -1, m.Prec, m.Scale),
      0x3A or 0x3D or 0x6F or 0x2A => SqlT.Of(K.DateTime),
      0x28 => SqlT.Of(K.Date),
      0x24 => SqlT.Of(K.Guid),
      0xA5 or 0xAD or 0x22 => SqlT.Of(K.VarBin, m.Plp || m.Tds == 0x22 ? -1 : m.Len),
      0xE7 or 0xEF => SqlT.Of(K.NVar, m.Plp ? -1 : m.Len / 2),
      0xA7 or 0xAF => SqlT.Of(K.NVar, m.Plp ? -1 : m.Len),
      _ => SqlT.Of(K.NVar)
    };
    return m;
  }

  static byte[] ReadPlp(Rd r)
  {
    long total = r.I64();
    if (total == -1) return null;
    var ms = new MemoryStream();
    for (int n; (n = r.I32()) != 0;) ms.Write(r.Bytes(n));
    return ms.ToArray();
  }

  // Returns the value as SQLite keeps it (long, double, string, byte[], null).
  public static object ReadValue(Rd r, Meta m)
  {
    byte[] d;
    switch (m.Tds)
    {
      case 0x1F: return null;
      case 0x30: case 0x32: case 0x34: case 0x38: case 0x3A: case 0x3B: case 0x7A:
      case 0x3C: case 0x3D: case 0x3E: case 0x7F: d = r.Bytes(m.Len); break;
      case 0xA5: case 0xAD: case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xF1:
        if (m.Plp) d = ReadPlp(r);
        else { int n = r.U16(); d = n == 0xFFFF ? null : r.Bytes(n); }
        break;
      case 0x22: case 0x23: case 0x63:
        { int n = r.I32(); d = n == -1 ? null : r.Bytes(n); break; }
      default: { int n = r.U8(); d = n == 0 ? null : r.Bytes(n); break; }
    }
    if (d == null) return null;
    switch (m.Tds)
    {
      case 0xA5: case 0xAD: case 0x22: return d;
      // Varchar and char values are decoded as Latin-1 whatever their collation, while SQL Server
      // reads them with the code page of the collation whose five bytes ReadType skips.
      case 0xA7: case 0xAF: case 0x23: return Encoding.Latin1.GetString(d);
      case 0xE7: case 0xEF: case 0x63: case 0xF1: return Encoding.Unicode.GetString(d);
      case 0x24: return new Guid(d).ToString();
      case 0x32: case 0x68: return d[0] != 0 ? 1L : 0L;
      case 0x3B: case 0x3E: case 0x6D: return d.Length == 4 ? BitConverter.ToSingle(d) : BitConverter.ToDouble(d);
      case 0x3C: case 0x7A: case 0x6E:
        long money = d.Length == 4 ? BitConverter.ToInt32(d) : ((long)BitConverter.ToInt32(d, 0) << 32) | BitConverter.ToUInt32(d, 4);
        // Money and decimal parameters come back as a double here, so digits beyond a double's
        // precision are lost, while SQL Server keeps the exact value.
        return money / 10000.0;
      case 0x3A: case 0x3D: case 0x6F:
        var dt = d.Length == 4
          ? Base1900.AddDays(BitConverter.ToUInt16(d, 0)).AddMinutes(BitConverter.ToUInt16(d, 2))
          : Base1900.AddDays(BitConverter.ToInt32(d, 0)).AddTicks((long)Math.Round(BitConverter.ToUInt32(d, 4) * (TimeSpan.TicksPerMillisecond * 10 / 3.0)));
        return SqlT.DateStr(dt);
      case 0x6A: case 0x6C: case 0x37: case 0x3F:
        var data = new int[4];
        for (int i = 0; i < (d.Length - 1) / 4 && i < 4; i++) data[i] = BitConverter.ToInt32(d, 1 + i * 4);
        return new SqlDecimal((byte)Math.Max(m.Prec, 1), (byte)m.Scale, d[0] == 1, data).ToDouble();
      case 0x28: return Base1.AddDays(d[0] | d[1] << 8 | d[2] << 16).ToString("yyyy-MM-dd");
      case 0x2A:   // datetime2: time in 10^-scale seconds, then days since 0001-01-01
        long t = 0; for (int i = d.Length - 4; i >= 0; i--) t = t << 8 | d[i];
        for (int i = m.Scale; i < 7; i++) t *= 10;
        return SqlT.DateStr(Base1.AddDays(d[^3] | d[^2] << 8 | d[^1] << 16).AddTicks(t));
      default:
        long v = 0; for (int i = d.Length - 1; i >= 0; i--) v = v << 8 | d[i];
        return d.Length switch { 1 => (long)(byte)v, 2 => (long)(short)v, 4 => (long)(int)v, _ => v };
    }
  }
}
