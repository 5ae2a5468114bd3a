// Stand-in for Microsoft SQL Server that hands the SQL to SQLite (it is not the real product).
// Runs T-SQL control flow, variables, procedures, functions and triggers; plain statements go to SQLite.
using System.Text.RegularExpressions;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlStub;

// Collects the TDS tokens of one response.
sealed class Sink
{
  public readonly Buf B = new(); public int Depth; public bool Rpc;
  int Tok => Depth > 0 || Rpc ? Tds.DONEINPROC : Tds.DONE;
  public void Result(List<Col> cols, List<object[]> rows)
  {
    Tds.ColMeta(B, cols);
    foreach (var r in rows) Tds.Row(B, cols, r);
    Tds.Done(B, Tok, 0x11, 0xC1, rows.Count);
  }
  public void Count(long n, int cmd, bool nocount) { if (!nocount) Tds.Done(B, Tok, 0x11, cmd, n); }
}

sealed class Arg { public string Name, Param; public object V; public bool Out, Missing; public SqlT T; }

sealed class Interp
{
  readonly Session S;
  enum Fl { Next, Break, Continue, Return }
  const StringComparison OIC = StringComparison.OrdinalIgnoreCase;
  int trigDepth;
  public Interp(Session s) { S = s; }
  Tr T(Scope sc) => new(S, sc);

  public void Batch(string sql, Scope sc)
  {
    foreach (var b in Session.Parse(sql).Batches)
      if (List(b.Statements, sc) == Fl.Return) return;
  }

  Fl List(IList<TSqlStatement> sts, Scope sc)
  {
    if (sts != null)
      foreach (var st in sts) { var f = Run(st, sc); if (f != Fl.Next) return f; }
    return Fl.Next;
  }

  public object Eval(ScalarExpression e, Scope sc)
  {
    switch (e)
    {
      case null: case NullLiteral: return null;
      case IntegerLiteral i when long.TryParse(i.Value, out var l): return l;
      case StringLiteral s: return s.Value;
      case VariableReference v: return sc.Find(v.Name).V;
    }
    var r = S.Query("SELECT " + T(sc).Expr(e), sc);
    return r.Rows.Count > 0 ? r.Rows[0][0] : null;
  }

  bool Cond(BooleanExpression b, Scope sc) =>
    SqlT.ToLong(S.Query("SELECT CASE WHEN " + T(sc).Bool(b) + " THEN 1 ELSE 0 END", sc).Rows[0][0]) == 1;

  static object Arith(AssignmentKind k, object a, object b)
  {
    if (k == AssignmentKind.Equals) return b;
    if (k == AssignmentKind.AddEquals) return Funcs.Add(a, b);
    if (a == null || b == null) return null;
    if (a is long x && b is long y)
      return k switch { AssignmentKind.SubtractEquals => x - y, AssignmentKind.MultiplyEquals => x * y, AssignmentKind.DivideEquals => x / y, _ => x % y };
    double p = SqlT.ToDbl(a), q = SqlT.ToDbl(b);
    return k switch { AssignmentKind.SubtractEquals => p - q, AssignmentKind.MultiplyEquals => p * q, AssignmentKind.DivideEquals => p / q, _ => p % q };
  }

  Fl Run(TSqlStatement st, Scope sc)
  {
    switch (st)
    {
      case BeginEndBlockStatement b: return List(b.StatementList?.Statements, sc);
      case IfStatement i:
        if (Cond(i.Predicate, sc)) return Run(i.ThenStatement, sc);
        return i.ElseStatement != null ? Run(i.ElseStatement, sc) : Fl.Next;
      case WhileStatement w:
        while (Cond(w.Predicate, sc))
        {
          var f = Run(w.Statement, sc);
          if (f == Fl.Break) break;
          if (f == Fl.Return) return f;
        }
        return Fl.Next;
      case BreakStatement: return Fl.Break;
      case ContinueStatement: return Fl.Continue;
      case ReturnStatement r: sc.Ret = r.Expression == null ? null : Eval(r.Expression, sc); return Fl.Return;
      case DeclareVariableStatement d:
        foreach (var el in d.Declarations)
        {
          var t = SqlT.FromRef(el.DataType);
          sc.Vars[el.VariableName.Value] = new Var { T = t, V = el.Value == null ? null : t.Lite(Eval(el.Value, sc)) };
        }
        break;
      case DeclareTableVariableStatement dt:
        var tn = dt.Body.VariableName.Value;
        S.Run($"DROP TABLE IF EXISTS temp.{Tr.Q(tn)}; " + T(sc).CreateTable(new SchemaObjectName { Identifiers = { new Identifier { Value = tn } } }, dt.Body.Definition, true));
        Session.SchemaVer++;
        break;
      case SetVariableStatement sv:
        var vv = sc.Find(sv.Variable.Name);
        vv.V = vv.T.Lite(Arith(sv.AssignmentKind, vv.V, Eval(sv.Expression, sc)));
        S.RowCount = 1;
        break;
      case SelectStatement sel: Select(sel, sc); break;
      case InsertStatement or UpdateStatement or DeleteStatement: Dml(st, sc); break;
      case ExecuteStatement ex: Exec(ex, sc); break;
      case PredicateSetStatement p:
        if (p.Options.HasFlag(SetOptions.NoCount)) sc.NoCount = p.IsOn;
        if (p.Options.HasFlag(SetOptions.FmtOnly)) S.FmtOnly = p.IsOn;
        break;
      // PRINT sends nothing back in this stub, whereas SQL Server returns the text to the client
      // as an informational message.
      case PrintStatement: break;
      // A message id gives only the text "Error n" here, whereas SQL Server looks the text up
      // among its stored messages; a severity of 10 or less produces nothing at all, whereas SQL
      // Server still returns it as an informational message.
      case RaiseErrorStatement re:
        var msg = Eval(re.FirstParameter, sc);
        var args = re.OptionalParameters.Select(a => Eval(a, sc)).ToList();
        int k = 0;
        var text = msg is long id ? $"Error {id}" : Regex.Replace(SqlT.Str(msg) ?? "", @"%[-+ 0#]*\d*(\.\d+)?[hl]?[sdiuxXo]",
          m => k < args.Count ? SqlT.Str(args[k++]) ?? "(null)" : m.Value);
        if (SqlT.ToLong(Eval(re.SecondParameter, sc)) > 10) throw new SqlErr(text, msg is long n ? (int)n : 50000);
        break;
      case ThrowStatement th:
        if (th.Message == null) throw new SqlErr(S.ErrMsg, S.ErrNum);
        throw new SqlErr(SqlT.Str(Eval(th.Message, sc)), (int)SqlT.ToLong(Eval(th.ErrorNumber, sc)));
      case TryCatchStatement tc:
        try { return List(tc.TryStatements.Statements, sc); }
        catch (SqlErr e) { S.ErrMsg = e.Message; S.ErrNum = e.Number; }
        return List(tc.CatchStatements?.Statements, sc);
      // BEGIN, COMMIT and ROLLBACK are accepted but do nothing here, so a rollback undoes no work,
      // unlike SQL Server.
      case TransactionStatement: break;
      case UseStatement u: S.Use(u.DatabaseName.Value); break;
      case CreateTableStatement ct:
        bool temp = ct.SchemaObjectName.BaseIdentifier.Value.StartsWith("#");
        S.Run(T(sc).CreateTable(ct.SchemaObjectName, ct.Definition, temp));
        Session.SchemaVer++;
        var ident = ct.Definition.ColumnDefinitions.FirstOrDefault(c => c.IdentityOptions?.IdentitySeed != null);
        if (ident != null && SqlT.ToLong(Eval(ident.IdentityOptions.IdentitySeed, sc)) is var seed && seed != 1)
          S.Query($"INSERT INTO {(temp ? "temp." : "")}sqlite_sequence(name, seq) VALUES (?, ?)", null, ct.SchemaObjectName.BaseIdentifier.Value, seed - 1);
        break;
      case ProcedureStatementBody p: Store(st, p.ProcedureReference.Name, "P", null); break;
      case FunctionStatementBody f:
        Store(st, f.Name, f.ReturnType switch { ScalarFunctionReturnType => "FN", SelectFunctionReturnType => "IF", _ => "TF" }, null); break;
      case TriggerStatementBody tr:
        if (tr.TriggerType == TriggerType.InsteadOf || tr.TriggerActions.Any(a => a.TriggerActionType != TriggerActionType.Insert))
          throw new NotSupportedException("the SQL Server stand-in runs only AFTER INSERT triggers");
        Store(st, tr.Name, "TR", tr.TriggerObject.Name.BaseIdentifier.Value); break;
      case ViewStatementBody v:
        var vn = T(null).Table(v.SchemaObjectName);
        if (st is not CreateViewStatement) S.Run("DROP VIEW IF EXISTS " + vn);
        var cols = v.Columns.Count > 0 ? "(" + string.Join(", ", v.Columns.Select(c => Tr.Q(c.Value))) + ")" : "";
        S.Run($"CREATE VIEW {vn}{cols} AS " + T(null).Select(v.SelectStatement));
        Session.SchemaVer++;
        break;
      case DropObjectsStatement d: Drop(d); break;
      case TruncateTableStatement tt:
        S.Run("DELETE FROM " + T(sc).Table(tt.TableName));
        if (S.Scalar("SELECT count(*) FROM sqlite_master WHERE name = 'sqlite_sequence'") is long and > 0)
          S.Query("DELETE FROM sqlite_sequence WHERE name = ?", null, tt.TableName.BaseIdentifier.Value);
        break;
      case AlterTableAddTableElementStatement at:
        foreach (var c in at.Definition.ColumnDefinitions)
          S.Run($"ALTER TABLE {T(sc).Table(at.SchemaObjectName)} ADD COLUMN {T(sc).Column(c, false)}");
        Session.SchemaVer++;
        break;
      case CreateIndexStatement ci:
        var on = ci.OnName.BaseIdentifier.Value;
        // With IF NOT EXISTS, a second CREATE INDEX using the same name on the same table passes
        // silently here, whereas SQL Server reports that the index already exists.
        S.Run($"CREATE {(ci.Unique ? "UNIQUE " : "")}INDEX IF NOT EXISTS {(on.StartsWith("#") ? "temp." : "")}{Tr.Q(on + "_" + ci.Name.Value)} ON {Tr.Q(on)} (" +
           string.Join(", ", ci.Columns.Select(c => Tr.Q(c.Column.MultiPartIdentifier.Identifiers[^1].Value))) + ")");
        break;
      case AlterTableStatement or DropIndexStatement or SetOnOffStatement or SetCommandStatement or SetTransactionIsolationLevelStatement
        or SetRowCountStatement or SetTextSizeStatement or SetErrorLevelStatement or DbccStatement or CheckpointStatement:
        break;   // accepted and ignored
      default: throw new NotSupportedException($"{st.GetType().Name} is not supported by the SQL Server stand-in");
    }
    return Fl.Next;
  }

  void Store(TSqlStatement st, SchemaObjectName name, string type, string parent)
  {
    var n = name.BaseIdentifier.Value;
    if (st is CreateProcedureStatement or CreateFunctionStatement or CreateTriggerStatement
      && S.Scalar("SELECT count(*) FROM main.__objects WHERE name = ?", n) is long and > 0)
      throw new SqlErr($"There is already an object named '{n}' in the database.", 2714);
    // INSERT OR REPLACE also covers ALTER, so altering a procedure, function or trigger that does
    // not exist creates it here, whereas SQL Server reports an error.
    S.Query("INSERT OR REPLACE INTO main.__objects(name, type, parent, text) VALUES (?, ?, ?, ?)", null, n, type, parent, Session.Text(st));
    Session.SchemaVer++;
  }

  void Drop(DropObjectsStatement d)
  {
    foreach (var o in d.Objects)
    {
      var n = o.BaseIdentifier.Value;
      switch (d)
      {
        case DropTableStatement or DropViewStatement:
          var kind = d is DropTableStatement ? "TABLE" : "VIEW";
          S.Run($"DROP {kind} {(d.IsIfExists ? "IF EXISTS " : "")}{T(null).Table(o)}");
          S.Query("DELETE FROM main.__objects WHERE type = 'TR' AND parent = ?", null, n);
          break;
        default:
          S.Query("DELETE FROM main.__objects WHERE name = ?", null, n);
          if (S.Changes == 0 && !d.IsIfExists)
            throw new SqlErr($"Cannot drop the object '{n}', because it does not exist or you do not have permission.", 3701);
          break;
      }
    }
    Session.SchemaVer++;
  }

  static QuerySpecification FirstSpec(QueryExpression q) => q switch
  {
    QuerySpecification s => s, QueryParenthesisExpression p => FirstSpec(p.QueryExpression),
    BinaryQueryExpression b => FirstSpec(b.FirstQueryExpression), _ => null
  };

  // result columns: declared type, else a known type of the expression, else judged from the values
  public static List<Col> Cols(Res r, List<SqlT> hints)
  {
    var cols = new List<Col>();
    for (int i = 0; i < r.Names.Length; i++)
    {
      var t = SqlT.Parse(r.Decls[i]) ?? (hints != null && i < hints.Count ? hints[i] : null);
      var conv = new object[r.Rows.Count];
      bool ok = t != null;
      if (ok)
        try { for (int j = 0; j < conv.Length; j++) conv[j] = t.Net(r.Rows[j][i]); }
        catch (Exception) { ok = false; }
      if (!ok)
      {
        t = SqlT.Infer(r.Rows.Select(x => x[i]));
        for (int j = 0; j < conv.Length; j++) conv[j] = t.Net(r.Rows[j][i]);
      }
      if (t.K is K.NVar or K.VarBin && t.Len > 0 && conv.Any(v => (v as string)?.Length > t.Len || (v as byte[])?.Length > t.Len)) t = SqlT.Of(t.K);
      for (int j = 0; j < conv.Length; j++) r.Rows[j][i] = conv[j];
      cols.Add(new Col(r.Names[i], t));
    }
    return cols;
  }

  void Select(SelectStatement sel, Scope sc)
  {
    var spec = FirstSpec(sel.QueryExpression);
    var tr = T(sc); tr.Hints = new();
    var sql = tr.Select(sel);
    if (spec?.SelectElements.FirstOrDefault() is SelectSetVariable)
    {
      var r = S.Query(sql, sc);
      if (r.Rows.Count > 0)
        for (int i = 0; i < spec.SelectElements.Count; i++)
        {
          var e = (SelectSetVariable)spec.SelectElements[i];
          var v = sc.Find(e.Variable.Name);
          // Only the last row reaches the assignment, so SELECT @v += col over several rows adds
          // just that row's value, whereas SQL Server applies the assignment once per row.
          v.V = v.T.Lite(Arith(e.AssignmentKind, v.V, r.Rows[^1][i]));
        }
      S.RowCount = r.Rows.Count;
      return;
    }
    if (sel.Into != null) { SelectInto(sel, sql, tr.Hints, sc); return; }
    var res = S.Query(sql, sc);
    if (S.FmtOnly) res.Rows.Clear();
    S.RowCount = res.Rows.Count;
    S.Out.Result(Cols(res, tr.Hints), res.Rows);
  }

  void SelectInto(SelectStatement sel, string sql, List<SqlT> hints, Scope sc)
  {
    var r = S.Query(sql, sc);
    bool temp = sel.Into.BaseIdentifier.Value.StartsWith("#");
    var name = temp ? Tr.Q(sel.Into.BaseIdentifier.Value) : T(sc).Table(sel.Into);
    var defs = r.Names.Select((n, i) =>
    {
      var d = r.Decls[i] == "INTEGER" ? "int" : r.Decls[i]
        ?? (i < hints.Count ? hints[i] : null)?.Decl()
        ?? (r.Rows.Count > 0 ? SqlT.Infer(r.Rows.Select(x => x[i])).Decl() : "");
      return Tr.Q(n) + " " + d + (d.Contains("char") ? " COLLATE NOCASE" : "");
    });
    S.Run($"CREATE {(temp ? "TEMP " : "")}TABLE {name} ({string.Join(", ", defs)})");
    Session.SchemaVer++;
    S.InsertMany($"INSERT INTO {name} VALUES ({string.Join(", ", r.Names.Select(_ => "?"))})", r.Rows);
    S.RowCount = r.Rows.Count;
    S.Out.Count(r.Rows.Count, 0xC3, sc.NoCount);
  }

  static string TargetName(TableReference t) => t switch
  {
    NamedTableReference n => n.SchemaObject.BaseIdentifier.Value,
    VariableTableReference v => v.Variable.Name, _ => null
  };

  void Dml(TSqlStatement st, Scope sc)
  {
    string table = null, sql; int cmd;
    switch (st)
    {
      case InsertStatement ins:
        table = TargetName(ins.InsertSpecification.Target); cmd = 0xC3; sql = T(sc).Insert(ins); break;
      case UpdateStatement up: cmd = 0xC5; sql = T(sc).Update(up); break;
      default: cmd = 0xC4; sql = T(sc).Delete((DeleteStatement)st); break;
    }
    if (S.FmtOnly) return;
    var trg = InsertTriggers(table);
    long before = trg.Count > 0 ? MaxRowid(table) : 0;
    S.Query(sql, sc);
    int n = S.Changes;
    if (table != null && n > 0 && S.HasIdentity(table)) S.Identity = sc.ScopeId = S.LastRowid;
    S.RowCount = n;
    S.Out.Count(n, cmd, sc.NoCount);
    if (trg.Count > 0) FireTriggers(table, trg, before);
    S.RowCount = n;
  }

  List<TriggerStatementBody> InsertTriggers(string table) =>
    table == null || table.StartsWith("#") || table.StartsWith("@") ? new() :
    S.Triggers(table);

  long MaxRowid(string table) => SqlT.ToLong(S.Scalar($"SELECT ifnull(max(rowid), 0) FROM {Tr.Q(table)}"));

  // AFTER INSERT triggers: 'inserted' is a temp table holding the new rows
  void FireTriggers(string table, List<TriggerStatementBody> trg, long before)
  {
    var cols = S.Columns(table);
    var defs = string.Join(", ", cols.Select(c => Tr.Q(c.Name) + " " + (c.Decl == "INTEGER" ? "int" : c.Decl)));
    int depth = ++trigDepth;
    if (depth > 1) S.Run($"ALTER TABLE temp.inserted RENAME TO \"inserted{depth}\"; ALTER TABLE temp.deleted RENAME TO \"deleted{depth}\";");
    var saved = S.Out;
    try
    {
      S.Run($"CREATE TEMP TABLE inserted ({defs}); CREATE TEMP TABLE deleted ({defs});" +
         $"INSERT INTO temp.inserted SELECT {string.Join(", ", cols.Select(c => Tr.Q(c.Name)))} FROM {Tr.Q(table)} WHERE rowid > {before};");
      S.Out = new Sink();
      // Output is sent to a throwaway sink, so result sets and row counts produced inside a
      // trigger never reach the client, whereas SQL Server by default still sends them.
      foreach (var t in trg) List(t.StatementList?.Statements, new Scope { NoCount = true });
    }
    finally
    {
      S.Out = saved;
      S.Run("DROP TABLE IF EXISTS temp.inserted; DROP TABLE IF EXISTS temp.deleted;");
      if (depth > 1) S.Run($"ALTER TABLE temp.\"inserted{depth}\" RENAME TO inserted; ALTER TABLE temp.\"deleted{depth}\" RENAME TO deleted;");
      trigDepth--;
    }
  }

  public void BulkInsert(string tableName, List<string> names, List<object[]> rows, bool fire)
  {
    var parts = tableName.Split('.').Select(p => p.Trim('[', ']', '"')).ToArray();
    string table = parts[^1], db = parts.Length >= 3 && parts[0] != "" ? parts[0] : null;
    var trg = fire && db == null ? InsertTriggers(table) : new();
    long before = trg.Count > 0 ? MaxRowid(table) : 0;
    var sch = db == null || db.Equals(S.Db, OIC) ? "" : Tr.Q(db) + ".";
    if (sch != "") S.Attach(db);
    S.InsertMany($"INSERT INTO {sch}{Tr.Q(table)} ({string.Join(", ", names.Select(Tr.Q))}) VALUES ({string.Join(", ", names.Select(_ => "?"))})", rows);
    if (trg.Count > 0) FireTriggers(table, trg, before);
  }

  // ---- procedures and functions ----
  void Exec(ExecuteStatement ex, Scope sc)
  {
    var spec = ex.ExecuteSpecification;
    if (spec.ExecutableEntity is ExecutableStringList sl)
    {
      Batch(string.Concat(sl.Strings.Select(s => SqlT.Str(Eval(s, sc)))), new Scope { NoCount = sc.NoCount });
      return;
    }
    var pr = (ExecutableProcedureReference)spec.ExecutableEntity;
    var name = pr.ProcedureReference.ProcedureReference?.Name ?? throw new SqlErr("EXEC of a procedure variable is not supported");
    var args = pr.Parameters.Select(p => new Arg
    {
      Name = p.Variable?.Name, Out = p.IsOutput, Missing = p.ParameterValue is DefaultLiteral,
      V = p.ParameterValue is DefaultLiteral ? null : Eval(p.ParameterValue, sc),
    }).ToList();
    S.Out.Depth++;
    int ret;
    try { ret = Call(name.DatabaseIdentifier?.Value, name.BaseIdentifier.Value, args, sc.NoCount); }
    finally { S.Out.Depth--; }
    for (int i = 0; i < args.Count; i++)
      if (args[i].Out && pr.Parameters[i].ParameterValue is VariableReference vr)
        { var v = sc.Find(vr.Name); v.V = v.T.Lite(args[i].V); }
    if (spec.Variable != null) sc.Find(spec.Variable.Name).V = (long)ret;
  }

  void Bind(IList<ProcedureParameter> ps, List<Arg> args, Scope sc, string obj)
  {
    foreach (var a in args.Where(a => a.Name != null))
      if (!ps.Any(p => p.VariableName.Value.Equals(a.Name, OIC)))
        throw new SqlErr($"{a.Name} is not a parameter for procedure {obj}.", 8145);
    if (args.Count > ps.Count) throw new SqlErr($"Procedure or function {obj} has too many arguments specified.", 8144);
    for (int i = 0; i < ps.Count; i++)
    {
      var p = ps[i]; var pn = p.VariableName.Value; var t = SqlT.FromRef(p.DataType);
      var a = Match(args, pn, i);
      object v;
      if (a != null && !a.Missing) v = a.V;
      else if (p.Value != null) v = Eval(p.Value, new Scope());
      else throw new SqlErr($"Procedure or function '{obj}' expects parameter '{pn}', which was not supplied.", 201);
      sc.Vars[pn] = new Var { T = t, V = t.Lite(v) };
      if (a != null) { a.Param = pn; a.T ??= t; }
    }
  }

  // an argument by name, else the unnamed one at the parameter's position
  static Arg Match(List<Arg> xs, string pn, int i) => xs.FirstOrDefault(x => pn.Equals(x.Name, OIC)) ?? (i < xs.Count && xs[i].Name == null ? xs[i] : null);

  public int Call(string db, string name, List<Arg> args, bool nocount)
  {
    var sc = new Scope { NoCount = nocount };
    bool dyn = name.Equals("sp_executesql", OIC);
    if (dyn) ExecSql(args, sc);
    else
    {
      var body = S.GetObject(db, name, out _) as ProcedureStatementBody
        ?? throw new SqlErr($"Could not find stored procedure '{name}'.", 2812);
      Bind(body.Parameters, args, sc, name);
      List(body.StatementList?.Statements, sc);
    }
    foreach (var a in args.Where(a => a.Out && a.Param != null)) a.V = sc.Vars[a.Param].V;
    return dyn || sc.Ret == null ? 0 : (int)SqlT.ToLong(sc.Ret);
  }

  // sp_executesql: args[0] is the statement, args[1] the parameter list, the rest the values
  void ExecSql(List<Arg> args, Scope sc)
  {
    var stmt = SqlT.Str(args[0].V);
    if (args.Count > 1)
    {
      var decl = SqlT.Str(args[1].V);
      var vals = args.Skip(2).ToList();
      if (!string.IsNullOrWhiteSpace(decl))
      {
        var d = (DeclareVariableStatement)Session.Parse("DECLARE " + Regex.Replace(decl, @"\s+(OUTPUT|OUT)\b", "", RegexOptions.IgnoreCase)).Batches[0].Statements[0];
        for (int i = 0; i < d.Declarations.Count; i++)
        {
          var el = d.Declarations[i]; var pn = el.VariableName.Value; var t = SqlT.FromRef(el.DataType);
          var a = Match(vals, pn, i);
          sc.Vars[pn] = new Var { T = t, V = t.Lite(a?.V) };
          if (a != null) a.Param = pn;
        }
      }
    }
    Batch(stmt, sc);
  }

  // scalar user function, called from SQLite through tsql_udf(name, args...)
  public object CallFunction(string qname, object[] args)
  {
    int dot = qname.IndexOf('.');
    string db = dot > 0 ? qname[..dot] : null, name = qname[(dot + 1)..];
    var f = S.GetObject(db, name, out _) as FunctionStatementBody;
    if (f?.ReturnType is not ScalarFunctionReturnType rt) throw new SqlErr($"Cannot find either column \"dbo\" or the user-defined function \"{name}\".", 4121);
    var sc = new Scope { NoCount = true };
    Bind(f.Parameters, args.Select(v => new Arg { V = v }).ToList(), sc, name);
    var (out_, rc, id) = (S.Out, S.RowCount, S.Identity);
    S.Out = new Sink();
    try { List(f.StatementList?.Statements, sc); }
    finally { S.Out = out_; S.RowCount = rc; S.Identity = id; }
    return SqlT.FromRef(rt.DataType).Lite(sc.Ret);
  }
}
