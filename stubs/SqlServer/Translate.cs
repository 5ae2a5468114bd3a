// Stand-in for Microsoft SQL Server that hands the SQL to SQLite (it is not the real product).
// Turns a ScriptDom tree of a plain T-SQL statement into SQLite's dialect.
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlStub;

/// <summary>
/// Turns a parsed T-SQL statement into SQLite SQL text. The recursive writers for expressions,
/// predicates, queries and table references all append to one shared builder, and Sub captures what
/// a call appended and then cuts it back off, so nested translations such as argument inlining can
/// reuse that builder. Table names are rewritten for sys views, other databases are attached
/// through the session, and temp tables, CTEs and the current database stay unqualified. Hint
/// infers T-SQL result types, which Bin uses to choose between numeric +, || and a tsql_add call.
/// </summary>
sealed class Tr
{
  readonly Session S; readonly Scope Sc;
  readonly StringBuilder sb = new();
  public Dictionary<string, string> Subst;   // parameters of an inlined table-valued function
  public string DbCtx;                        // database of unqualified names (inside another database's function)
  public List<SqlT> Hints;                    // known types of the top-level select list
  readonly HashSet<string> ctes = new(StringComparer.OrdinalIgnoreCase);
  const StringComparison OIC = StringComparison.OrdinalIgnoreCase;

  public Tr(Session s, Scope sc) { S = s; Sc = sc; }
  void W(string x) => sb.Append(x);
  public static string Q(string id) => "\"" + id.Replace("\"", "\"\"") + "\"";
  public static string Lit(object v) => v switch
  {
    null => "NULL", long or int or double => SqlT.Str(v), byte[] b => "X'" + Convert.ToHexString(b) + "'",
    _ => "'" + SqlT.Str(v).Replace("'", "''") + "'"
  };
  static NotSupportedException No(TSqlFragment f) =>
    new($"{f.GetType().Name} is not supported by the SQL Server stand-in: {Session.Text(f)}");

  string Sub(Action a) { int at = sb.Length; a(); var s = sb.ToString(at, sb.Length - at); sb.Length = at; return s; }
  public string Expr(ScalarExpression e) => Sub(() => E(e));
  public string Bool(BooleanExpression b) => Sub(() => B(b));
  void List<T>(IEnumerable<T> xs, Action<T> f, string sep = ", ")
  {
    bool first = true;
    foreach (var x in xs) { if (!first) W(sep); first = false; f(x); }
  }

  // ---- names ----
  public string Table(SchemaObjectName n)
  {
    string b = n.BaseIdentifier.Value, sch = n.SchemaIdentifier?.Value, db = n.DatabaseIdentifier?.Value ?? DbCtx;
    if ("sys".Equals(sch, OIC)) return Q("sys_" + b.ToLowerInvariant());
    if (b.StartsWith("#") || db == null || ctes.Contains(b) || db.Equals(S.Db, OIC) || db.Equals("tempdb", OIC)) return Q(b);
    S.Attach(db);
    return Q(db) + "." + Q(b);
  }

  public string Target(TableReference t) => t switch
  {
    NamedTableReference n => Table(n.SchemaObject),
    VariableTableReference v => Q(v.Variable.Name),
    _ => throw No(t)
  };

  void Col(ColumnReferenceExpression c)
  {
    var ids = c.MultiPartIdentifier?.Identifiers;
    if (c.ColumnType == ColumnType.Wildcard) { W(ids == null ? "*" : Q(ids[^1].Value) + ".*"); return; }
    if (ids == null) throw No(c);
    int n = ids.Count;
    if (n >= 4 && !ids[n - 4].Value.Equals(S.Db, OIC)) W(Q(ids[n - 4].Value) + ".");
    if (n >= 2) W(Q(ids[n - 2].Value) + ".");
    W(Q(ids[n - 1].Value));
  }

  void Var(string name)
  {
    if (Subst != null && Subst.TryGetValue(name, out var sql)) { W("(" + sql + ")"); return; }
    if (Sc == null) throw new SqlErr($"Must declare the scalar variable \"{name}\".", 137);
    Sc.Find(name); W(name);
  }

  // ---- expressions ----
  QuerySpecification cur;   // the query whose FROM clause names the columns being translated

  // the type T-SQL gives an expression, where it can be told without running it
  public SqlT Hint(ScalarExpression e)
  {
    switch (e)
    {
      case VariableReference v when Subst?.ContainsKey(v.Name) != true && Sc != null && Sc.Vars.TryGetValue(v.Name, out var x): return x.T;
      case CastCall c: return SqlT.FromRef(c.DataType);
      case ConvertCall c: return SqlT.FromRef(c.DataType);
      case StringLiteral or LeftFunctionCall or RightFunctionCall: return SqlT.Of(K.NVar);
      case IntegerLiteral: return SqlT.Of(K.Int);
      case NumericLiteral or MoneyLiteral: var l = ((Literal)e).Value; return SqlT.Of(K.Dec, -1, 38, l.Contains('.') ? l.Length - l.IndexOf('.') - 1 : 0);
      case RealLiteral: return SqlT.Of(K.Float);
      case GlobalVariableExpression g: return g.Name.Equals("@@IDENTITY", OIC) ? SqlT.Of(K.Dec, -1, 38, 0) : SqlT.Of(K.Int);
      case ParenthesisExpression p: return Hint(p.Expression);
      case UnaryExpression u: return Hint(u.Expression);
      case ColumnReferenceExpression c: return ColType(c);
      case ParameterlessCall pc: return SqlT.Of(pc.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? K.DateTime : K.NVar);
      case BinaryExpression b when b.BinaryExpressionType != BinaryExpressionType.BitwiseXor:
        SqlT h1 = Hint(b.FirstExpression), h2 = Hint(b.SecondExpression);
        if (b.BinaryExpressionType == BinaryExpressionType.Add && (h1?.K == K.NVar || h2?.K == K.NVar)) return SqlT.Of(K.NVar);
        return h1?.IsNum == true && h2?.IsNum == true ? (Rank(h1) >= Rank(h2) ? h1 : h2) : null;
      case FunctionCall f when f.CallTarget == null:
        var a = f.Parameters.Count > 0 ? f.Parameters[0] : null;
        switch (f.FunctionName.Value.ToLowerInvariant())
        {
          case "row_number" or "rank" or "dense_rank" or "ntile" or "count_big": return SqlT.Of(K.BigInt);
          case "count" or "len" or "charindex" or "year" or "month" or "day" or "datalength": return SqlT.Of(K.Int);
          case "substring" or "replace" or "upper" or "lower" or "ltrim" or "rtrim" or "trim" or "replicate" or "concat" or "space" or "char" or "nchar":
            return SqlT.Of(K.NVar);
          case "getdate" or "sysdatetime" or "getutcdate" or "sysutcdatetime": return SqlT.Of(K.DateTime);
          case "scope_identity": return SqlT.Of(K.Dec, -1, 38, 0);
          case "isnull" or "coalesce" or "max" or "min" or "abs" or "round": return Hint(a);
          case "floor" or "ceiling": var h = Hint(a); return h is { K: K.Dec } ? SqlT.Of(K.Dec, -1, h.P, 0) : h;
          case "sqrt": return SqlT.Of(K.Float);
          case "sum" or "avg" when Hint(a) is { IsNum: true } t:
            return t.K == K.Dec ? SqlT.Of(K.Dec, -1, 38, f.FunctionName.Value.Equals("avg", OIC) ? Math.Max(6, (int)t.S) : t.S) : SqlT.Of(Rank(t) < 3 ? K.Int : t.K);
        }
        return null;
    }
    return null;
  }

  static int Rank(SqlT t) => t.K switch { K.Float or K.Real => 6, K.Dec => 5, K.BigInt => 4, K.Int => 3, K.SmallInt => 2, _ => 1 };
  char Kind(ScalarExpression e) => Hint(e) is { } t ? (t.K == K.NVar ? 't' : t.IsNum ? 'n' : '?') : '?';

  static IEnumerable<NamedTableReference> Named(IEnumerable<TableReference> refs) => refs.SelectMany(t => t switch
  {
    NamedTableReference n => new[] { n },
    QualifiedJoin j => Named(new[] { j.FirstTableReference, j.SecondTableReference }),
    UnqualifiedJoin u => Named(new[] { u.FirstTableReference, u.SecondTableReference }),
    JoinParenthesisTableReference p => Named(new[] { p.Join }),
    _ => Array.Empty<NamedTableReference>()
  });
  static string RefName(NamedTableReference n) => n.Alias?.Value ?? n.SchemaObject.BaseIdentifier.Value;

  // declared type of a column, looked up in the tables of the FROM clause
  SqlT ColType(ColumnReferenceExpression c)
  {
    var ids = c.MultiPartIdentifier?.Identifiers;
    if (ids == null || cur?.FromClause == null) return null;
    string col = ids[^1].Value, qual = ids.Count > 1 ? ids[^2].Value : null;
    foreach (var n in Named(cur.FromClause.TableReferences))
    {
      var so = n.SchemaObject;
      if (qual != null && !qual.Equals(RefName(n), OIC)) continue;
      if (so.SchemaIdentifier?.Value.Equals("sys", OIC) == true || ctes.Contains(so.BaseIdentifier.Value)) continue;
      var d = S.Columns(so.BaseIdentifier.Value, so.DatabaseIdentifier?.Value ?? DbCtx).FirstOrDefault(x => x.Name.Equals(col, OIC)).Decl;
      if (d != null) return SqlT.Parse(d) is { } t ? (t.Ident ? SqlT.Of(K.Int) : t) : null;
    }
    return null;
  }

  void E(ScalarExpression e)
  {
    switch (e)
    {
      case null: W("NULL"); break;
      case ColumnReferenceExpression c: Col(c); break;
      case IntegerLiteral l: W(l.Value); break;
      case NumericLiteral l: W(l.Value); break;
      case RealLiteral l: W(l.Value); break;
      case MoneyLiteral l: W(l.Value.TrimStart('$')); break;
      case StringLiteral l: W(Lit(l.Value)); break;
      case NullLiteral: W("NULL"); break;
      case BinaryLiteral l: var hex = l.Value[2..]; W("X'" + (hex.Length % 2 == 1 ? "0" : "") + hex + "'"); break;
      case DefaultLiteral: W("DEFAULT"); break;
      case VariableReference v: Var(v.Name); break;
      case GlobalVariableExpression g: W(Global(g.Name)); break;
      case ParenthesisExpression p: W("("); E(p.Expression); W(")"); break;
      case UnaryExpression u:
        W(u.UnaryExpressionType switch { UnaryExpressionType.Negative => "(-", UnaryExpressionType.BitwiseNot => "(~", _ => "(+" });
        E(u.Expression); W(")"); break;
      case BinaryExpression b: Bin(b); break;
      case FunctionCall f: Func(f); break;
      case LeftFunctionCall l: Call("tsql_left", l.Parameters); break;
      case RightFunctionCall r: Call("tsql_right", r.Parameters); break;
      case CastCall c: Cast(c.Parameter, c.DataType, null); break;
      case TryCastCall c: Cast(c.Parameter, c.DataType, null); break;
      case ConvertCall c: Cast(c.Parameter, c.DataType, c.Style); break;
      case TryConvertCall c: Cast(c.Parameter, c.DataType, c.Style); break;
      case IIfCall i: W("(CASE WHEN "); B(i.Predicate); W(" THEN "); E(i.ThenExpression); W(" ELSE "); E(i.ElseExpression); W(" END)"); break;
      case CoalesceExpression c: Call("coalesce", c.Expressions); break;
      case NullIfExpression n: W("nullif("); E(n.FirstExpression); W(", "); E(n.SecondExpression); W(")"); break;
      case SearchedCaseExpression c:
        W("(CASE");
        foreach (var w in c.WhenClauses) { W(" WHEN "); B(w.WhenExpression); W(" THEN "); E(w.ThenExpression); }
        if (c.ElseExpression != null) { W(" ELSE "); E(c.ElseExpression); }
        W(" END)"); break;
      case SimpleCaseExpression c:
        W("(CASE "); E(c.InputExpression);
        foreach (var w in c.WhenClauses) { W(" WHEN "); E(w.WhenExpression); W(" THEN "); E(w.ThenExpression); }
        if (c.ElseExpression != null) { W(" ELSE "); E(c.ElseExpression); }
        W(" END)"); break;
      case ScalarSubquery s: W("("); Qry(s.QueryExpression); W(")"); break;
      case ParameterlessCall p:
        W(p.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? Now : "'dbo'"); break;
      default: throw No(e);
    }
  }

  const string Now = "strftime('%Y-%m-%d %H:%M:%f','now','localtime')";

  string Global(string name) => name.ToUpperInvariant() switch
  {
    "@@ROWCOUNT" => S.RowCount.ToString(), "@@IDENTITY" => Lit(S.Identity), "@@TRANCOUNT" or "@@ERROR" or "@@NESTLEVEL" => "0",
    "@@SPID" => "51", "@@FETCH_STATUS" => "-1", "@@VERSION" => "'Microsoft SQL Server stand-in (SQLite)'", "@@SERVERNAME" => "'SQLSTUB'",
    _ => throw new SqlErr(name + " is not supported by the stand-in")
  };

  void Bin(BinaryExpression b)
  {
    char k1 = b.BinaryExpressionType == BinaryExpressionType.Add ? Kind(b.FirstExpression) : '?';
    if (b.BinaryExpressionType == BinaryExpressionType.Add)
    {
      char k2 = Kind(b.SecondExpression);
      if (k1 != k2 || k1 == '?') { W("tsql_add("); E(b.FirstExpression); W(", "); E(b.SecondExpression); W(")"); return; }
    }
    if (b.BinaryExpressionType == BinaryExpressionType.BitwiseXor)
    {
      string x = Expr(b.FirstExpression), y = Expr(b.SecondExpression);
      W($"((({x}) | ({y})) - (({x}) & ({y})))"); return;
    }
    string op = b.BinaryExpressionType switch
    {
      BinaryExpressionType.Add => k1 == 't' ? " || " : " + ",
      BinaryExpressionType.Subtract => " - ", BinaryExpressionType.Multiply => " * ", BinaryExpressionType.Divide => " / ",
      BinaryExpressionType.Modulo => " % ", BinaryExpressionType.BitwiseAnd => " & ", BinaryExpressionType.BitwiseOr => " | ",
      _ => throw No(b)
    };
    W("("); E(b.FirstExpression); W(op); E(b.SecondExpression); W(")");
  }

  void Call(string name, IEnumerable<ScalarExpression> args) { W(name + "("); List(args, E); W(")"); }

  void Cast(ScalarExpression x, DataTypeReference type, ScalarExpression style)
  {
    var t = SqlT.FromRef(type);
    switch (t.K)
    {
      case K.Int: case K.BigInt: case K.SmallInt: case K.TinyInt: W("CAST("); E(x); W(" AS INTEGER)"); break;
      case K.Bit: W("tsql_bit("); E(x); W(")"); break;
      // A cast to decimal becomes a REAL rounded to the target scale, with the precision unused,
      // unlike SQL Server, which keeps an exact decimal and raises an overflow error when the
      // value needs more digits than the precision allows.
      case K.Dec: W("round(CAST("); E(x); W($" AS REAL), {t.S})"); break;
      case K.Float: case K.Real: W("CAST("); E(x); W(" AS REAL)"); break;
      case K.VarBin: W("CAST("); E(x); W(" AS BLOB)"); break;
      case K.DateTime: case K.Date: case K.Guid: W("tsql_convert("); E(x); W(", NULL, " + Lit(t.Decl()) + ")"); break;
      default:
        string inner = style != null ? $"tsql_convert({Expr(x)}, {Expr(style)}, NULL)" : $"CAST({Expr(x)} AS TEXT)";
        W(t.Len > 0 ? $"substr({inner}, 1, {t.Len})" : inner); break;
    }
  }

  void Func(FunctionCall f)
  {
    var name = f.FunctionName.Value.ToLowerInvariant();
    var ps = f.Parameters;
    if (f.CallTarget != null)
    {
      if (f.CallTarget is not MultiPartIdentifierCallTarget mt) throw No(f);
      var ids = mt.MultiPartIdentifier.Identifiers;
      string db = ids.Count >= 2 ? ids[0].Value : DbCtx;
      string qn = db == null || db.Equals(S.Db, OIC) ? f.FunctionName.Value : db + "." + f.FunctionName.Value;
      W("tsql_udf(" + Lit(qn)); foreach (var p in ps) { W(", "); E(p); } W(")");
      return;
    }
    switch (name)
    {
      case "isnull": Call("ifnull", ps); return;
      case "len": W("length(rtrim("); E(ps[0]); W("))"); return;
      // DATALENGTH is taken as twice the character count here for every argument, whereas SQL
      // Server gives the stored byte size, which for varchar, binary and fixed-width types is not
      // two bytes per character.
      case "datalength": W("(2 * length("); E(ps[0]); W("))"); return;
      case "charindex": Call("tsql_charindex", ps); return;
      case "substring": Call("substr", ps); return;
      case "getdate": case "sysdatetime": case "current_timestamp": W(Now); return;
      case "getutcdate": case "sysutcdatetime": W("strftime('%Y-%m-%d %H:%M:%f','now')"); return;
      case "scope_identity": W(Lit(Sc?.ScopeId)); return;
      case "ident_current": W("(SELECT seq FROM sqlite_sequence WHERE name = "); E(ps[0]); W(")"); return;
      case "object_id": W("tsql_object_id("); E(ps[0]); W(")"); return;
      case "db_name": W(Lit(S.Db)); return;
      case "error_message": W(Lit(S.ErrMsg)); return;
      case "error_number": W(Lit(S.ErrNum)); return;
      // These give the fixed name 'dbo' here, as do CURRENT_USER-style parameterless calls, while
      // SQL Server returns the actual user, login, host or application name.
      case "user_name": case "suser_sname": case "host_name": case "app_name": W("'dbo'"); return;
      case "count_big": name = "count"; break;
      case "ascii": case "unicode": name = "unicode"; break;
      case "nchar": name = "char"; break;
      case "round": if (ps.Count > 2) { W("round("); E(ps[0]); W(", "); E(ps[1]); W(")"); return; } break;
      case "concat": W("("); List(ps, p => { W("ifnull(CAST("); E(p); W(" AS TEXT), '')"); }, " || "); W(")"); return;
      case "quotename": W("('[' || "); E(ps[0]); W(" || ']')"); return;
    }
    W(name + "(");
    if (f.UniqueRowFilter == UniqueRowFilter.Distinct) W("DISTINCT ");
    List(ps, E); W(")");
    if (f.OverClause is { } o)
    {
      W(" OVER (");
      if (o.Partitions.Count > 0) { W("PARTITION BY "); List(o.Partitions, E); }
      if (o.OrderByClause != null) { W(" "); OrderBy(o.OrderByClause); }
      if (o.WindowFrameClause != null) W(" " + Session.Text(o.WindowFrameClause));
      W(")");
    }
  }

  // ---- predicates ----
  void B(BooleanExpression b)
  {
    switch (b)
    {
      case BooleanComparisonExpression c:
        W("("); E(c.FirstExpression);
        W(c.ComparisonType switch
        {
          BooleanComparisonType.Equals => " = ", BooleanComparisonType.GreaterThan => " > ", BooleanComparisonType.LessThan => " < ",
          BooleanComparisonType.GreaterThanOrEqualTo or BooleanComparisonType.NotLessThan => " >= ",
          BooleanComparisonType.LessThanOrEqualTo or BooleanComparisonType.NotGreaterThan => " <= ",
          BooleanComparisonType.NotEqualToBrackets or BooleanComparisonType.NotEqualToExclamation => " <> ",
          _ => throw No(c)
        });
        E(c.SecondExpression); W(")"); break;
      case BooleanBinaryExpression bb:
        W("("); B(bb.FirstExpression); W(bb.BinaryExpressionType == BooleanBinaryExpressionType.And ? " AND " : " OR "); B(bb.SecondExpression); W(")"); break;
      case BooleanNotExpression n: W("(NOT "); B(n.Expression); W(")"); break;
      case BooleanParenthesisExpression p: W("("); B(p.Expression); W(")"); break;
      case BooleanIsNullExpression n: W("("); E(n.Expression); W(n.IsNot ? " IS NOT NULL)" : " IS NULL)"); break;
      case InPredicate i:
        W("("); E(i.Expression); W(i.NotDefined ? " NOT IN (" : " IN (");
        if (i.Subquery != null) Qry(i.Subquery.QueryExpression); else List(i.Values, E);
        W("))"); break;
      case LikePredicate l:
        W("("); E(l.FirstExpression); W(l.NotDefined ? " NOT LIKE " : " LIKE "); E(l.SecondExpression);
        if (l.EscapeExpression != null) { W(" ESCAPE "); E(l.EscapeExpression); }
        W(")"); break;
      case ExistsPredicate x: W("EXISTS ("); Qry(x.Subquery.QueryExpression); W(")"); break;
      case BooleanTernaryExpression t:
        W("("); E(t.FirstExpression); W(t.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween ? " NOT BETWEEN " : " BETWEEN ");
        E(t.SecondExpression); W(" AND "); E(t.ThirdExpression); W(")"); break;
      default: throw No(b);
    }
  }

  // ---- queries ----
  void Ctes(WithCtesAndXmlNamespaces w)
  {
    if (w == null || w.CommonTableExpressions.Count == 0) return;
    W("WITH RECURSIVE ");
    foreach (var c in w.CommonTableExpressions) ctes.Add(c.ExpressionName.Value);
    List(w.CommonTableExpressions, c =>
    {
      W(Q(c.ExpressionName.Value));
      if (c.Columns.Count > 0) W("(" + string.Join(", ", c.Columns.Select(x => Q(x.Value))) + ")");
      W(" AS ("); Qry(c.QueryExpression); W(")");
    });
    W(" ");
  }

  public string Select(SelectStatement s) => Sub(() => { Ctes(s.WithCtesAndXmlNamespaces); Qry(s.QueryExpression, true); });

  void Qry(QueryExpression q, bool top = false)
  {
    switch (q)
    {
      case QuerySpecification s: Spec(s, top); break;
      case QueryParenthesisExpression p:
        if (p.OrderByClause == null && p.OffsetClause == null) { Qry(p.QueryExpression, top); break; }
        W("SELECT * FROM ("); Qry(p.QueryExpression, top); W(")"); Tail(p, null); break;
      case BinaryQueryExpression b:
        Member(b.FirstQueryExpression, top, true);
        W(b.BinaryQueryExpressionType switch
        {
          BinaryQueryExpressionType.Union => b.All ? " UNION ALL " : " UNION ",
          BinaryQueryExpressionType.Except => " EXCEPT ", _ => " INTERSECT "
        });
        Member(b.SecondQueryExpression, false, false);
        Tail(b, null); break;
      default: throw No(q);
    }
  }

  void Member(QueryExpression q, bool top, bool left)
  {
    while (q is QueryParenthesisExpression p && p.OrderByClause == null) q = p.QueryExpression;
    bool wrap = q is QuerySpecification s ? s.TopRowFilter != null || s.OrderByClause != null || s.OffsetClause != null : !(left && q is BinaryQueryExpression);
    if (wrap) { W("SELECT * FROM ("); Qry(q, top); W(")"); } else Qry(q, top);
  }

  void OrderBy(OrderByClause o)
  {
    W("ORDER BY ");
    List(o.OrderByElements, e => { E(e.Expression); if (e.SortOrder == SortOrder.Descending) W(" DESC"); });
  }

  void Tail(QueryExpression q, TopRowFilter top)
  {
    if (q.OrderByClause != null) { W(" "); OrderBy(q.OrderByClause); }
    if (top != null)
    {
      // TOP with PERCENT is refused here, though SQL Server accepts it.
      if (top.Percent) throw No(top);
      W(" LIMIT "); E(top.Expression);
    }
    else if (q.OffsetClause is { } oc)
    {
      W(" LIMIT "); if (oc.FetchExpression != null) E(oc.FetchExpression); else W("-1");
      W(" OFFSET "); E(oc.OffsetExpression);
    }
  }

  void Spec(QuerySpecification q, bool top)
  {
    var saved = cur; cur = q;
    W("SELECT ");
    if (q.UniqueRowFilter == UniqueRowFilter.Distinct) W("DISTINCT ");
    bool star = false;
    List(q.SelectElements, el =>
    {
      switch (el)
      {
        case SelectScalarExpression s:
          E(s.Expression);
          if (s.ColumnName?.Value is { } alias) W(" AS " + Q(alias));
          else if (top && s.Expression is not ColumnReferenceExpression) W(" AS \"\"");
          if (top && !star) Hints?.Add(Hint(s.Expression));
          break;
        case SelectStarExpression st:
          W(st.Qualifier == null ? "*" : Q(st.Qualifier.Identifiers[^1].Value) + ".*"); star = true; break;
        case SelectSetVariable v: E(v.Expression); break;
        default: throw No(el);
      }
    });
    if (q.FromClause != null) { W(" FROM "); List(q.FromClause.TableReferences, TRef); }
    Where(q.WhereClause);
    if (q.GroupByClause != null)
    {
      W(" GROUP BY ");
      List(q.GroupByClause.GroupingSpecifications, g => { if (g is ExpressionGroupingSpecification eg) E(eg.Expression); else throw No(g); });
    }
    if (q.HavingClause != null) { W(" HAVING "); B(q.HavingClause.SearchCondition); }
    Tail(q, q.TopRowFilter);
    cur = saved;
  }

  void Alias(Identifier a) { if (a != null) W(" AS " + Q(a.Value)); }

  void TRef(TableReference t)
  {
    switch (t)
    {
      case NamedTableReference n: W(Table(n.SchemaObject)); Alias(n.Alias); break;
      case VariableTableReference v: W(Q(v.Variable.Name)); Alias(v.Alias); break;
      case QualifiedJoin j:
        TRef(j.FirstTableReference);
        W(j.QualifiedJoinType switch
        {
          QualifiedJoinType.Inner => " INNER JOIN ", QualifiedJoinType.LeftOuter => " LEFT JOIN ",
          QualifiedJoinType.RightOuter => " RIGHT JOIN ", _ => " FULL JOIN "
        });
        TRef(j.SecondTableReference); W(" ON "); B(j.SearchCondition); break;
      case UnqualifiedJoin u when u.UnqualifiedJoinType == UnqualifiedJoinType.CrossJoin:
        TRef(u.FirstTableReference); W(" CROSS JOIN "); TRef(u.SecondTableReference); break;
      case JoinParenthesisTableReference p: W("("); TRef(p.Join); W(")"); break;
      case QueryDerivedTable d:
        if (d.Columns.Count == 0) { W("("); Qry(d.QueryExpression); W(")"); }
        else
        {
          W("(WITH \"__dt\"(" + string.Join(", ", d.Columns.Select(c => Q(c.Value))) + ") AS (");
          Qry(d.QueryExpression); W(") SELECT * FROM \"__dt\")");
        }
        Alias(d.Alias); break;
      case SchemaObjectFunctionTableReference f: Tvf(f); break;
      default: throw No(t);
    }
  }

  // inline table-valued function: its SELECT as a subquery, parameters replaced by the arguments
  void Tvf(SchemaObjectFunctionTableReference f)
  {
    var n = f.SchemaObject;
    string db = n.DatabaseIdentifier?.Value ?? DbCtx;
    if (db != null && db.Equals(S.Db, OIC)) db = null;
    var body = S.GetObject(db, n.BaseIdentifier.Value, out _) as FunctionStatementBody;
    if (body?.ReturnType is not SelectFunctionReturnType rt) throw new SqlErr($"Invalid object name '{n.BaseIdentifier.Value}' (not an inline table-valued function).", 208);
    var sub = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    for (int i = 0; i < body.Parameters.Count; i++)
    {
      var p = body.Parameters[i];
      var a = i < f.Parameters.Count && f.Parameters[i] is not DefaultLiteral ? f.Parameters[i] : p.Value;
      sub[p.VariableName.Value] = a == null ? "NULL" : Expr(a);
    }
    var inner = new Tr(S, Sc) { Subst = sub, DbCtx = db };
    W("(" + inner.Select(rt.SelectStatement) + ")");
    Alias(f.Alias ?? n.BaseIdentifier);
  }

  // ---- data modification ----
  public string Insert(InsertStatement st) => Sub(() =>
  {
    var s = st.InsertSpecification;
    if (s.OutputClause != null || s.OutputIntoClause != null) throw No(s.OutputClause ?? (TSqlFragment)s.OutputIntoClause);
    Ctes(st.WithCtesAndXmlNamespaces);
    W("INSERT INTO " + Target(s.Target));
    if (s.Columns.Count > 0) W(" (" + string.Join(", ", s.Columns.Select(c => Q(c.MultiPartIdentifier.Identifiers[^1].Value))) + ")");
    switch (s.InsertSource)
    {
      case ValuesInsertSource v when v.IsDefaultValues: W(" DEFAULT VALUES"); break;
      case ValuesInsertSource v: W(" VALUES "); List(v.RowValues, r => { W("("); List(r.ColumnValues, E); W(")"); }); break;
      case SelectInsertSource q: W(" "); Qry(q.Select); break;
      default: throw No(s.InsertSource);
    }
  });

  // finds the FROM entry that the UPDATE/DELETE target names (by alias or table name)
  static NamedTableReference FindRef(IEnumerable<TableReference> refs, string key) => Named(refs).FirstOrDefault(n => RefName(n).Equals(key, OIC));

  void Where(WhereClause w) { if (w?.SearchCondition != null) { W(" WHERE "); B(w.SearchCondition); } }

  void SetValue(AssignmentSetClause c, string colRef)
  {
    if (c.AssignmentKind == AssignmentKind.Equals) { E(c.NewValue); return; }
    if (c.AssignmentKind == AssignmentKind.AddEquals) { W("tsql_add(" + colRef + ", "); E(c.NewValue); W(")"); return; }
    W("(" + colRef + c.AssignmentKind switch
    {
      AssignmentKind.SubtractEquals => " - ", AssignmentKind.MultiplyEquals => " * ", AssignmentKind.DivideEquals => " / ",
      AssignmentKind.ModEquals => " % ", _ => throw No(c)
    });
    E(c.NewValue); W(")");
  }

  public string Update(UpdateStatement st) => Sub(() =>
  {
    var u = st.UpdateSpecification;
    if (u.OutputClause != null) throw No(u.OutputClause);
    var sets = u.SetClauses.Select(c => c is AssignmentSetClause { Column: not null, Variable: null } a ? a : throw No(c)).ToList();
    string Cn(AssignmentSetClause a) => Q(a.Column.MultiPartIdentifier.Identifiers[^1].Value);
    Ctes(st.WithCtesAndXmlNamespaces);
    var tgt = u.Target as NamedTableReference;
    var r = u.FromClause != null && tgt != null ? FindRef(u.FromClause.TableReferences, tgt.SchemaObject.BaseIdentifier.Value) : null;
    if (r == null)
    {
      var t = Target(u.Target);
      W("UPDATE " + t + " SET ");
      List(sets, a => { W(Cn(a) + " = "); SetValue(a, Cn(a)); });
      if (u.FromClause != null) { W(" FROM "); List(u.FromClause.TableReferences, TRef); }
      if (u.TopRowFilter != null) { W($" WHERE rowid IN (SELECT rowid FROM {t}"); Where(u.WhereClause); W(" LIMIT "); E(u.TopRowFilter.Expression); W(")"); }
      else Where(u.WhereClause);
      return;
    }
    var real = Table(r.SchemaObject); var rn = Q(RefName(r));
    int i = 0;
    W("UPDATE " + real + " SET " + string.Join(", ", sets.Select(a => Cn(a) + $" = \"__s\".\"__v{i++}\"")));
    W($" FROM (SELECT {rn}.rowid AS \"__rid\"");
    i = 0;
    foreach (var a in sets) { W(", "); SetValue(a, rn + "." + Cn(a)); W($" AS \"__v{i++}\""); }
    W(" FROM "); List(u.FromClause.TableReferences, TRef); Where(u.WhereClause);
    if (u.TopRowFilter != null) { W(" LIMIT "); E(u.TopRowFilter.Expression); }
    W($") AS \"__s\" WHERE {real}.rowid = \"__s\".\"__rid\"");
  });

  public string Delete(DeleteStatement st) => Sub(() =>
  {
    var d = st.DeleteSpecification;
    if (d.OutputClause != null) throw No(d.OutputClause);
    Ctes(st.WithCtesAndXmlNamespaces);
    var tgt = d.Target as NamedTableReference;
    var r = d.FromClause != null && tgt != null ? FindRef(d.FromClause.TableReferences, tgt.SchemaObject.BaseIdentifier.Value) : null;
    if (d.FromClause != null && r == null) throw No(d);
    var real = r != null ? Table(r.SchemaObject) : Target(d.Target);
    W("DELETE FROM " + real);
    if (r == null && d.TopRowFilter == null) { Where(d.WhereClause); return; }
    W($" WHERE rowid IN (SELECT {(r == null ? "rowid" : Q(RefName(r)) + ".rowid")} FROM ");
    if (r == null) W(real); else List(d.FromClause.TableReferences, TRef);
    Where(d.WhereClause);
    if (d.TopRowFilter != null) { W(" LIMIT "); E(d.TopRowFilter.Expression); }
    W(")");
  });

  // ---- definitions ----
  public string Column(ColumnDefinition c, bool identityKey)
  {
    var cn = Q(c.ColumnIdentifier.Value);
    if (c.ComputedColumnExpression != null) return cn + " GENERATED ALWAYS AS (" + Expr(c.ComputedColumnExpression) + ") VIRTUAL";
    // The identity column's seed and increment are not used; SQLite numbers it from its own
    // sequence, while SQL Server starts at the declared seed and steps by the declared increment.
    if (c.IdentityOptions != null && identityKey) return cn + " INTEGER PRIMARY KEY AUTOINCREMENT";
    var t = SqlT.FromRef(c.DataType);
    var s = cn + " " + t.Decl();
    foreach (var k in c.Constraints)
      switch (k)
      {
        case NullableConstraintDefinition n when !n.Nullable: s += " NOT NULL"; break;
        case UniqueConstraintDefinition u: s += u.IsPrimaryKey ? " PRIMARY KEY" : " UNIQUE"; break;
      }
    if (c.DefaultConstraint != null) s += " DEFAULT (" + Expr(c.DefaultConstraint.Expression) + ")";
    // Every nvarchar and uniqueidentifier column compares case-insensitively here, and SQLite's
    // NOCASE folds only ASCII letters, whereas SQL Server follows the column's declared collation.
    if (t.K is K.NVar or K.Guid) s += " COLLATE NOCASE";
    return s;
  }

  public static string KeyCols(UniqueConstraintDefinition u) => string.Join(", ", u.Columns.Select(c => Q(c.Column.MultiPartIdentifier.Identifiers[^1].Value)));

  public string CreateTable(SchemaObjectName name, TableDefinition def, bool temp)
  {
    var ident = def.ColumnDefinitions.FirstOrDefault(c => c.IdentityOptions != null);
    var parts = new List<string>();
    foreach (var c in def.ColumnDefinitions)
      parts.Add(c == ident ? Column(c, true) : ident != null ? Column(c, false).Replace(" PRIMARY KEY", " UNIQUE") : Column(c, false));
    foreach (var u in def.TableConstraints.OfType<UniqueConstraintDefinition>())
    {
      var cols = KeyCols(u);
      if (u.IsPrimaryKey && ident != null && cols == Q(ident.ColumnIdentifier.Value)) continue;
      parts.Add((u.IsPrimaryKey && ident == null ? "PRIMARY KEY (" : "UNIQUE (") + cols + ")");
    }
    return $"CREATE {(temp ? "TEMP " : "")}TABLE {(temp ? Q(name.BaseIdentifier.Value) : Table(name))} ({string.Join(", ", parts)})";
  }
}
