// Stand-in for Microsoft SQL Server that hands the SQL to SQLite (it is not the real product).
// Command line, script runner (-i files split on GO) and the TDS listener.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlStub;

static class Program
{
  static int Main(string[] argv)
  {
    int port = 1433; var scripts = new List<string>();
    string dir = "data";
    for (int i = 0; i < argv.Length; i++)
    {
      string Next() => i + 1 < argv.Length ? argv[++i] : throw new ArgumentException("missing value for " + argv[i]);
      switch (argv[i])
      {
        case "--port": port = int.Parse(Next()); break;
        case "--data": dir = Next(); break;
        case "--database": Session.DefaultDb = Next(); break;
        case "-i": scripts.Add(Next()); break;
        default:
          Console.Error.WriteLine("usage: SqlServer --port P --data DIR [--database NAME] [-i FILE]...");
          return 2;
      }
    }
    Directory.CreateDirectory(dir);
    Session.Dir = Path.GetFullPath(dir);
    foreach (var f in scripts)
      if (!RunScript(f)) return 1;

    var listener = new TcpListener(IPAddress.Loopback, port);
    listener.Start();
    Console.WriteLine($"listening on 127.0.0.1:{port}");
    Console.Out.Flush();
    while (true)
    {
      var sock = listener.AcceptSocket();
      sock.NoDelay = true;
      new Thread(() => new Conn(sock).Serve()) { IsBackground = true }.Start();
    }
  }

  static bool RunScript(string file)
  {
    var lines = File.ReadAllLines(file);
    var s = new Session(Session.DefaultDb);
    // A separator line must hold GO and nothing else; the repeat count of sqlcmd's "GO n" is not
    // recognized, so such a line stays in the batch text.
    var go = new Regex(@"^\s*GO\s*$", RegexOptions.IgnoreCase);
    var sb = new StringBuilder(); int batch = 0, start = 1;
    for (int i = 0; i <= lines.Length; i++)
    {
      if (i < lines.Length && !go.IsMatch(lines[i])) { sb.AppendLine(lines[i]); continue; }
      batch++;
      var text = sb.ToString(); sb.Clear();
      if (text.Trim().Length > 0)
        try
        {
          lock (Session.Gate) { s.Out = new Sink(); s.I.Batch(text, new Scope()); }
        }
        catch (Exception e)
        {
          // The first failing batch stops the script and then startup, whereas sqlcmd by default
          // reports the error and runs the following batches.
          Console.Error.WriteLine($"{file}: batch {batch} (lines {start}-{i}): {e.Message}");
          return false;
        }
      start = i + 2;
    }
    s.Close();
    return true;
  }
}

// One client connection: reads TDS messages, answers each under the global lock.
sealed class Conn
{
  readonly Socket sock; readonly NetworkStream ns;
  int psize = 4096; Session S; long tranId;
  static readonly Regex FmtOnly = new(@"SET\s+FMTONLY\s+ON\s+select\s+\*\s+from\s+(.+?)\s+SET\s+FMTONLY\s+OFF", RegexOptions.IgnoreCase | RegexOptions.Singleline);
  static readonly Regex InsBulk = new(@"^\s*insert\s+bulk\s+((?:\[[^\]]*\]|[^\s(\[])+)", RegexOptions.IgnoreCase);
  static readonly Regex BulkWith = new(@"\)\s*with\s*\(([^)]*)\)\s*$", RegexOptions.IgnoreCase);

  public Conn(Socket s) { sock = s; ns = new NetworkStream(s, true); }

  public void Serve()
  {
    try
    {
      while (Read(out int type, out int status, out var data))
      {
        byte[] resp;
        // A single global lock serializes every connection, so one session runs at a time, unlike
        // SQL Server, which runs sessions concurrently.
        lock (Session.Gate) resp = Handle(type, status, data);
        if (resp != null) Send(resp);
      }
    }
    catch (IOException) { }
    catch (Exception e) { Console.Error.WriteLine("connection error: " + e); }
    finally
    {
      lock (Session.Gate) S?.Close();
      ns.Dispose();
    }
  }

  bool ReadFull(byte[] b)
  {
    for (int o = 0, n; o < b.Length; o += n)
      if ((n = ns.Read(b, o, b.Length - o)) <= 0) return false;
    return true;
  }

  bool Read(out int type, out int status, out byte[] data)
  {
    var ms = new MemoryStream(); type = -1; status = 0; data = null;
    var h = new byte[8];
    while (true)
    {
      if (!ReadFull(h)) return false;
      if (type < 0) { type = h[0]; status = h[1]; }
      var body = new byte[(h[2] << 8 | h[3]) - 8];
      if (!ReadFull(body)) return false;
      ms.Write(body);
      if ((h[1] & 1) != 0) break;
    }
    data = ms.ToArray();
    return true;
  }

  void Send(byte[] d, int type = 4)
  {
    int max = psize - 8, off = 0; byte id = 1;
    do
    {
      int n = Math.Min(max, d.Length - off);
      var pk = new byte[n + 8];
      pk[0] = (byte)type; pk[1] = (byte)(off + n >= d.Length ? 1 : 0);
      pk[2] = (byte)((n + 8) >> 8); pk[3] = (byte)(n + 8); pk[6] = id++;
      Array.Copy(d, off, pk, 8, n);
      ns.Write(pk);
      off += n;
    } while (off < d.Length);
  }

  static void SkipHeaders(Rd r)
  {
    int total = r.I32(); r.P += total - 4;
  }

  byte[] Handle(int type, int status, byte[] data)
  {
    if (S != null && (status & 0x18) != 0) S.Open(S.LoginDb);   // connection reset by the pool
    switch (type)
    {
      case 18: return PreLogin();
      case 16: return Login(data);
      case 6: { var b = new Buf(); Tds.Done(b, Tds.DONE, 0x20, 0, 0); return b.ToArray(); }
      case 1: return Batch(data);
      case 3: return Rpc(data);
      case 14: return Tran(data);
      case 7: return Bulk(data);
    }
    var e = new Buf(); Tds.Error(e, $"TDS packet type {type} is not supported by the stand-in", 50000); Tds.Done(e, Tds.DONE, 2, 0, 0);
    return e.ToArray();
  }

  static byte[] PreLogin()
  {
    var opts = new (int tok, byte[] val)[] { (0, new byte[] { 15, 0, 7, 208, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (4, new byte[] { 0 }) };
    var b = new Buf(); int off = opts.Length * 5 + 1;
    foreach (var (tok, val) in opts) { b.U8(tok); b.U8(off >> 8); b.U8(off); b.U8(val.Length >> 8); b.U8(val.Length); off += val.Length; }
    b.U8(0xFF);
    foreach (var (_, val) in opts) b.Raw(val);
    return b.ToArray();
  }

  byte[] Login(byte[] d)
  {
    var r = new Rd(d);
    r.P = 8; int want = r.I32();
    string Field(int at) { r.P = at; int off = r.U16(), len = r.U16(); r.P = off; return r.Uni(len); }
    // Only the database name is taken from the login record; the user name and password are never
    // checked, whereas SQL Server rejects logins it cannot authenticate.
    var db = Field(68);
    if (string.IsNullOrEmpty(db)) db = Session.DefaultDb;
    var b = new Buf();
    try { S?.Close(); S = new Session(db); }
    catch (Exception e) { Tds.Error(b, $"Cannot open database \"{db}\" requested by the login. {e.Message}", 4060, 14); Tds.Done(b, Tds.DONE, 2, 0, 0); return b.ToArray(); }
    int size = Math.Clamp(want == 0 ? 4096 : want, 512, 32767);
    Tds.Env(b, 1, db, "master");
    Tds.EnvBin(b, 7, Tds.Collation, Array.Empty<byte>());
    Tds.Env(b, 2, "us_english", "");
    b.Tok(0xAD, t => { t.U8(1); t.Raw(new byte[] { 0x74, 0, 0, 4 }); t.BVar("Microsoft SQL Server"); t.Raw(new byte[] { 15, 0, 7, 208 }); });
    Tds.Env(b, 4, size.ToString(), "4096");
    Tds.Done(b, Tds.DONE, 0, 0, 0);
    Send(b.ToArray()); psize = size;
    return null;
  }

  byte[] Fail(Sink o, Exception e, int tok)
  {
    if (e is not (SqlErr or NotSupportedException)) Console.Error.WriteLine(e);
    var n = e is SqlErr se ? se.Number : 50000;
    Tds.Error(o.B, e.Message, n);
    Tds.Done(o.B, tok, 2, 0, 0);
    return o.B.ToArray();
  }

  byte[] Batch(byte[] d)
  {
    var r = new Rd(d); SkipHeaders(r);
    var sql = Encoding.Unicode.GetString(d, r.P, d.Length - r.P);
    var o = S.Out = new Sink();
    try
    {
      Match m;
      if ((m = FmtOnly.Match(sql)).Success) BulkMeta(o, m.Groups[1].Value);
      else if ((m = InsBulk.Match(sql)).Success)
      {
        var w = BulkWith.Match(sql);
        S.PendingBulk = (m.Groups[1].Value, w.Success && w.Groups[1].Value.Contains("FIRE_TRIGGERS", StringComparison.OrdinalIgnoreCase));
      }
      else
      {
        var sc = new Scope { NoCount = S.NoCount };
        S.I.Batch(sql, sc);
        S.NoCount = sc.NoCount;
      }
      Tds.Done(o.B, Tds.DONE, 0, 0, 0);
      return o.B.ToArray();
    }
    catch (Exception e) { return Fail(o, e, Tds.DONE); }
  }

  // answers SqlBulkCopy's metadata batch: @@trancount, the table's columns, their collations
  void BulkMeta(Sink o, string table)
  {
    var parts = table.Split('.').Select(p => p.Trim().Trim('[', ']', '"')).ToArray();
    var db = parts.Length >= 3 && parts[0] != "" ? parts[0] : null;
    string name = parts[^1].StartsWith("#") ? Tr.Q(parts[^1]) : (db != null && !db.Equals(S.Db, StringComparison.OrdinalIgnoreCase) ? $"{Tr.Q(db)}.{Tr.Q(parts[^1])}" : Tr.Q(parts[^1]));
    if (db != null && !db.Equals(S.Db, StringComparison.OrdinalIgnoreCase) && !db.Equals("tempdb", StringComparison.OrdinalIgnoreCase)) S.Attach(db);
    var res = S.Query($"SELECT * FROM {name} LIMIT 0", null);
    var cols = res.Names.Select((n, i) => new Col(n, SqlT.Parse(res.Decls[i]) ?? SqlT.Of(K.NVar))).ToList();
    o.Result(new List<Col> { new("", SqlT.Of(K.Int)) }, new List<object[]> { new object[] { 0 } });
    o.Result(cols, new List<object[]>());
    var coll = new List<Col> { new("colid", SqlT.Of(K.Int)), new("name", SqlT.Of(K.NVar, 128)), new("tds_collation_100", SqlT.Of(K.VarBin, 5)), new("collation_name", SqlT.Of(K.NVar, 128)) };
    o.Result(coll, cols.Select((c, i) => new object[] { i + 1, c.Name, c.T.K == K.NVar ? Tds.Collation : null, null }).ToList());
  }

  byte[] Bulk(byte[] d)
  {
    var o = S.Out = new Sink();
    try
    {
      if (S.PendingBulk is not { } pb) throw new SqlErr("Bulk load data was sent without an INSERT BULK statement.", 4804);
      S.PendingBulk = null;
      var r = new Rd(d);
      if (r.U8() != 0x81) throw new SqlErr("Bulk load: COLMETADATA expected", 4804);
      int n = r.U16();
      var metas = new List<Meta>(); var names = new List<string>();
      for (int i = 0; i < n; i++) { r.I32(); r.U16(); metas.Add(Tds.ReadType(r, true)); names.Add(r.BVar()); }
      var rows = new List<object[]>();
      while (r.More)
      {
        int tok = r.U8();
        if (tok == 0xD1) rows.Add(metas.Select(m => Tds.ReadValue(r, m)).ToArray());
        else if (tok == Tds.DONE) break;
        else throw new SqlErr($"Bulk load: unexpected token 0x{tok:X2}", 4804);
      }
      S.I.BulkInsert(pb.Table, names, rows, pb.Fire);
      Tds.Done(o.B, Tds.DONE, 0x10, 0xF0, rows.Count);
      return o.B.ToArray();
    }
    catch (Exception e) { return Fail(o, e, Tds.DONE); }
  }

  byte[] Rpc(byte[] d)
  {
    var o = S.Out = new Sink { Rpc = true };
    try
    {
      var r = new Rd(d); SkipHeaders(r);
      int nl = r.U16(); string name;
      if (nl == 0xFFFF)
      {
        int id = r.U16();
        name = id == 10 ? "sp_executesql" : throw new SqlErr($"RPC procedure id {id} is not supported by the stand-in (only 10, sp_executesql)");
      }
      else name = r.Uni(nl);
      r.U16();
      var args = new List<Arg>();
      while (r.More)
      {
        var pn = r.BVar(); int st = r.U8();
        var m = Tds.ReadType(r, false);
        args.Add(new Arg { Name = pn == "" ? null : pn, Out = (st & 1) != 0, T = m.T, V = Tds.ReadValue(r, m) });
      }
      var parts = name.Split('.').Select(p => p.Trim('[', ']')).ToArray();
      int ret = S.I.Call(parts.Length >= 3 && parts[0] != "" ? parts[0] : null, parts[^1], args, S.NoCount);
      o.B.U8(0x79); o.B.I32(ret);
      for (int i = 0; i < args.Count; i++)
      {
        var a = args[i];
        if (!a.Out) continue;
        o.B.U8(0xAC); o.B.U16(i); o.B.BVar(a.Name ?? ""); o.B.U8(1); o.B.I32(0); o.B.U16(1);
        Tds.TypeInfo(o.B, a.T); Tds.Value(o.B, a.T, a.T.Net(a.V));
      }
      Tds.Done(o.B, Tds.DONEPROC, 0, 0, 0);
      return o.B.ToArray();
    }
    catch (Exception e) { return Fail(o, e, Tds.DONEPROC); }
  }

  // transaction manager requests: answered, but run as no-ops
  byte[] Tran(byte[] d)
  {
    var r = new Rd(d); SkipHeaders(r);
    int req = r.U16();
    var b = new Buf();
    var desc = BitConverter.GetBytes(tranId);
    if (req == 5) Tds.EnvBin(b, 8, BitConverter.GetBytes(++tranId), Array.Empty<byte>());
    else if (req is 7 or 8) Tds.EnvBin(b, req == 7 ? 9 : 10, Array.Empty<byte>(), desc);
    Tds.Done(b, Tds.DONE, 0, 0, 0);
    return b.ToArray();
  }
}
