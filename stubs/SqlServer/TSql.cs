// T-SQL -> PostgreSQL rewriter for the SQL Server stand-in (see Program.cs).
// Covers what LINQ to SQL, eCommLib's raw SQL and the db/*.sql schema files use; nothing more.
using System.Text;

namespace SqlServerStandIn;

enum K { Ws, Word, QId, Str, Num, Param, Var, Sym, LP, RP, Comma, Dot, Semi }

record Tok(K Kind, string Text)
{
    public bool Is(string word) => Kind == K.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
}

static class TSql
{
    public static List<Tok> Tokenize(string s)
    {
        var list = new List<Tok>();
        int i = 0;
        while (i < s.Length)
        {
            char c = s[i];
            int st = i;
            if (char.IsWhiteSpace(c)) { while (i < s.Length && char.IsWhiteSpace(s[i])) i++; list.Add(new Tok(K.Ws, " ")); }
            else if (c == '-' && i + 1 < s.Length && s[i + 1] == '-') { while (i < s.Length && s[i] != '\n') i++; list.Add(new Tok(K.Ws, " ")); }
            else if (c == '/' && i + 1 < s.Length && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2); i = e < 0 ? s.Length : e + 2; list.Add(new Tok(K.Ws, " ")); }
            else if (c == '[') { int e = s.IndexOf(']', i); if (e < 0) e = s.Length - 1; list.Add(new Tok(K.QId, s.Substring(i + 1, e - i - 1))); i = e + 1; }
            else if (c == '"') { int e = s.IndexOf('"', i + 1); if (e < 0) e = s.Length - 1; list.Add(new Tok(K.QId, s.Substring(i + 1, e - i - 1))); i = e + 1; }
            else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < s.Length && s[i + 1] == '\''))
            {
                if (c != '\'') i++;
                var sb = new StringBuilder(); i++;
                while (i < s.Length)
                {
                    if (s[i] == '\'') { if (i + 1 < s.Length && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
                    sb.Append(s[i++]);
                }
                list.Add(new Tok(K.Str, sb.ToString()));
            }
            else if (c == '@')
            {
                bool v = i + 1 < s.Length && s[i + 1] == '@';
                i += v ? 2 : 1;
                while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$')) i++;
                list.Add(new Tok(v ? K.Var : K.Param, s.Substring(st, i - st)));
            }
            else if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
            {
                while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                if (i < s.Length && (s[i] == 'e' || s[i] == 'E')) { i++; if (i < s.Length && (s[i] == '+' || s[i] == '-')) i++; while (i < s.Length && char.IsDigit(s[i])) i++; }
                list.Add(new Tok(K.Num, s.Substring(st, i - st)));
            }
            else if (char.IsLetter(c) || c == '_' || c == '#')
            {
                while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$')) i++;
                list.Add(new Tok(K.Word, s.Substring(st, i - st)));
            }
            else if (c == '(') { list.Add(new Tok(K.LP, "(")); i++; }
            else if (c == ')') { list.Add(new Tok(K.RP, ")")); i++; }
            else if (c == ',') { list.Add(new Tok(K.Comma, ",")); i++; }
            else if (c == '.') { list.Add(new Tok(K.Dot, ".")); i++; }
            else if (c == ';') { list.Add(new Tok(K.Semi, ";")); i++; }
            else
            {
                string two = i + 1 < s.Length ? s.Substring(i, 2) : "";
                if (two is "<>" or ">=" or "<=" or "!=" or "||" or "::" or "!<" or "!>") { list.Add(new Tok(K.Sym, two)); i += 2; }
                else { list.Add(new Tok(K.Sym, c.ToString())); i++; }
            }
        }
        return list;
    }

    static readonly string[] StmtStarts = { "INSERT", "UPDATE", "DELETE", "CREATE", "ALTER", "DROP", "SET", "USE", "DECLARE", "TRUNCATE", "PRINT", "SELECT", "GO", "EXEC", "EXECUTE" };

    /// Splits a T-SQL batch into statements (semicolons, and statement keywords at depth 0, since T-SQL needs no separators).
    public static List<List<Tok>> Split(List<Tok> toks)
    {
        var res = new List<List<Tok>>();
        var cur = new List<Tok>();
        int depth = 0;
        void Flush() { if (cur.Any(t => t.Kind != K.Ws)) res.Add(cur); cur = new List<Tok>(); }
        foreach (var t in toks)
        {
            if (t.Kind == K.LP) depth++;
            else if (t.Kind == K.RP) depth--;
            if (depth == 0 && t.Kind == K.Semi) { Flush(); continue; }
            if (depth == 0 && t.Kind == K.Word && StmtStarts.Any(t.Is) && StartsNew(cur, t)) Flush();
            cur.Add(t);
        }
        Flush();
        return res;
    }

    static bool StartsNew(List<Tok> cur, Tok t)
    {
        var sig = cur.Where(x => x.Kind != K.Ws).ToList();
        if (sig.Count == 0) return false;
        var first = sig[0];
        var prev = sig[^1];
        if ((t.Is("UPDATE") || t.Is("DELETE")) && prev.Is("ON")) return false; // ON DELETE CASCADE
        if (prev.Is("FOR") || prev.Is("AFTER") || prev.Is("OF") || prev.Is(",") ) return false; // trigger events
        if (first.Is("GO")) return true;
        // GO is split off as its own statement and later skipped. SQL Server itself does not take
        // GO as a statement and refuses it.
        if (t.Is("GO")) return true;
        if (t.Is("SELECT"))
        {
            if (prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT") || prev.Is("AS")) return false;
            if (first.Is("INSERT")) return sig.Any(x => x.Is("VALUES"));
            if (first.Is("CREATE") || first.Is("ALTER") || first.Is("DECLARE") || first.Is("WITH")) return false;
            return true;
        }
        if (t.Is("SET") && first.Is("UPDATE") && !sig.Any(x => x.Is("SET"))) return false;
        if (t.Is("SET") && first.Is("UPDATE")) return sig.Any(x => x.Is("WHERE"));
        if ((t.Is("UPDATE") || t.Is("DELETE")) && first.Is("CREATE") && sig.Any(x => x.Is("TRIGGER"))) return false;
        return true;
    }

    public static string FirstWord(List<Tok> stmt) => stmt.FirstOrDefault(x => x.Kind != K.Ws)?.Text.ToUpperInvariant() ?? "";

    /// PostgreSQL type for a T-SQL type name (+ its arguments as text).
    public static string MapType(string name, string args)
    {
        switch (name.ToLowerInvariant())
        {
            // tinyint and smallint become integer, so their narrower SQL Server ranges, 0 to 255
            // for tinyint and 16 bits for smallint, are not enforced.
            case "int": case "integer": case "smallint": case "tinyint": return "integer";
            case "bigint": return "bigint";
            case "bit": return "boolean";
            // float(n) always becomes double precision. SQL Server makes float(1) through
            // float(24) a real.
            case "float": return "double precision";
            case "real": return "real";
            case "money": return "numeric(19,4)";
            case "smallmoney": return "numeric(10,4)";
            case "decimal": case "numeric": return "numeric" + args;
            // Fixed-length char and nchar also become citext, which is not padded with spaces the
            // way SQL Server pads those types.
            case "nvarchar": case "varchar": case "nchar": case "char": case "ntext": case "text": case "sysname": case "xml": return "citext";
            // timestamp and rowversion become a plain bytea that nothing fills. SQL Server sets a
            // new value on every insert and update.
            case "varbinary": case "binary": case "image": case "timestamp": case "rowversion": return "bytea";
            // A timestamp keeps microseconds here, while SQL Server's datetime rounds to 1/300
            // second and smalldatetime to the minute.
            case "datetime": case "smalldatetime": case "datetime2": return "timestamp";
            case "datetimeoffset": return "timestamptz";
            case "date": return "date";
            case "time": return "time";
            case "uniqueidentifier": return "uuid";
            default: return null;
        }
    }
}

/// Rewrites one statement. Parameters become $n (by order of first use in the parameter list).
class Rewriter
{
    readonly List<Tok> t;
    int p;
    readonly Func<string, int> paramIndex;
    readonly Func<string, string> variable;
    readonly bool ddl;
    public readonly HashSet<string> Names = new();

    public Rewriter(List<Tok> toks, Func<string, int> paramIndex, Func<string, string> variable)
    {
        t = new List<Tok>(toks);
        this.paramIndex = paramIndex;
        this.variable = variable;
        var fw = TSql.FirstWord(toks);
        ddl = fw == "CREATE" || fw == "ALTER";
    }

    public string Run() { p = 0; return Seq(); }

    Tok Peek(int ahead = 0)
    {
        int i = p;
        for (; i < t.Count; i++) { if (t[i].Kind == K.Ws) continue; if (ahead-- == 0) return t[i]; }
        return null;
    }
    void SkipWs() { while (p < t.Count && t[p].Kind == K.Ws) p++; }
    Tok Next() { SkipWs(); return p < t.Count ? t[p++] : null; }

    /// Rewrites tokens until the matching ')' (consumed, not emitted) or end.
    string Seq()
    {
        var sb = new StringBuilder();
        string limit = null;
        while (p < t.Count)
        {
            var k = t[p];
            if (k.Kind == K.RP) { p++; break; }
            p++;
            switch (k.Kind)
            {
                case K.Ws: sb.Append(' '); continue;
                case K.LP:
                    sb.Append('(').Append(Seq()).Append(')');
                    continue;
                case K.QId:
                    if (k.Text.Equals("dbo", StringComparison.OrdinalIgnoreCase) && Peek()?.Kind == K.Dot) { Next(); continue; }
                    if (ddl && DdlType(k.Text, sb)) continue; // [int], [nvarchar](50) as SSMS scripts them
                    sb.Append(Ident(k.Text));
                    continue;
                case K.Str: sb.Append('\'').Append(k.Text.Replace("'", "''")).Append('\''); continue;
                case K.Num: sb.Append(k.Text); continue;
                case K.Param:
                    {
                        int idx = paramIndex(k.Text);
                        if (idx < 0) throw new TdsError(137, $"Must declare the scalar variable \"{k.Text}\".");
                        sb.Append('$').Append(idx + 1);
                        continue;
                    }
                case K.Var: sb.Append(variable(k.Text.ToUpperInvariant())); continue;
                case K.Sym:
                    if (k.Text == "!<") { sb.Append(">="); continue; }
                    if (k.Text == "!>") { sb.Append("<="); continue; }
                    sb.Append(k.Text); continue;
                case K.Comma: case K.Dot: case K.Semi: sb.Append(k.Text); continue;
            }
            // words
            var w = k.Text;
            var u = w.ToUpperInvariant();
            if ((u == "DBO") && Peek()?.Kind == K.Dot) { Next(); continue; }
            // TOP becomes a LIMIT appended at the end of the current nesting level. TOP PERCENT
            // and WITH TIES get no meaning of their own here, unlike in SQL Server.
            if (u == "TOP" && limit == null)
            {
                var n = Peek();
                if (n?.Kind == K.LP) { Next(); limit = Seq(); }
                else { Next(); limit = n.Kind == K.Param ? "$" + (paramIndex(n.Text) + 1) : n.Text; }
                continue;
            }
            if (Peek()?.Kind == K.LP && Function(u, sb)) continue;
            if (ddl && Ddl(u, sb)) continue;
            Names.Add(w);
            sb.Append(w);
        }
        if (limit != null) sb.Append(" LIMIT ").Append(limit);
        return sb.ToString();
    }

    string Ident(string name)
    {
        Names.Add(name);
        return "\"" + name.ToLowerInvariant().Replace("\"", "\"\"") + "\"";
    }

    /// Reads the arguments of a call (after the name, at '('), each rewritten.
    List<string> Args()
    {
        Next(); // (
        var args = new List<string>();
        var sb = new StringBuilder();
        while (p < t.Count)
        {
            var k = t[p];
            if (k.Kind == K.RP) { p++; break; }
            if (k.Kind == K.Comma) { p++; args.Add(sb.ToString().Trim()); sb.Clear(); continue; }
            // rewrite one element at a time through Seq on a sub-range
            int start = p;
            int depth = 0; int end = p;
            for (; end < t.Count; end++)
            {
                if (t[end].Kind == K.LP) depth++;
                else if (t[end].Kind == K.RP) { if (depth == 0) break; depth--; }
                else if (t[end].Kind == K.Comma && depth == 0) break;
            }
            var sub = new Rewriter(t.GetRange(start, end - start), paramIndex, variable);
            sb.Append(sub.Run());
            foreach (var n in sub.Names) Names.Add(n);
            p = end;
        }
        if (sb.Length > 0 || args.Count > 0) args.Add(sb.ToString().Trim());
        return args;
    }

    /// Reads a T-SQL type at the current position (e.g. NVarChar(50), Decimal(18,2), Int).
    string TypeAt(out string raw)
    {
        var n = Next();
        string args = "";
        if (Peek()?.Kind == K.LP)
        {
            var sb = new StringBuilder();
            while (p < t.Count) { var x = t[p++]; sb.Append(x.Text); if (x.Kind == K.RP) break; }
            args = sb.ToString().Replace(" ", "");
        }
        raw = n.Text + args;
        return TSql.MapType(n.Text, args) ?? n.Text;
    }

    bool Function(string u, StringBuilder sb)
    {
        switch (u)
        {
            case "CONVERT":
                {
                    Next(); // (
                    var type = TypeAt(out _);
                    Next(); // comma
                    // the expression (and optional style)
                    p--; t[p] = new Tok(K.LP, "(");
                    var a = Args();
                    // SQL Server truncates toward zero where PostgreSQL rounds
                    var x = type == "integer" || type == "bigint" ? "trunc(" + a[0] + ")" : a[0];
                    sb.Append("CAST(").Append(x).Append(" AS ").Append(type).Append(')');
                    return true;
                }
            // SQL Server's COUNT and SUM(int) give int where PostgreSQL's give bigint
            case "COUNT": sb.Append("CAST(count(").Append(string.Join(", ", Args())).Append(") AS integer)"); return true;
            case "SUM": sb.Append("standin_sum(").Append(string.Join(", ", Args())).Append(')'); return true;
            case "DATALENGTH": sb.Append("datalength(").Append(Args()[0]).Append(')'); return true;
            case "GETDATE": Args(); sb.Append("getdate()"); return true;
        }
        return false;
    }


    /// CREATE/ALTER TABLE: types, IDENTITY, and SQL Server-only clauses.
    bool Ddl(string u, StringBuilder sb)
    {
        if (u == "IDENTITY")
        {
            string startWith = "1", inc = "1";
            if (Peek()?.Kind == K.LP)
            {
                var a = Args();
                if (a.Count == 2) { startWith = a[0]; inc = a[1]; }
            }
            // BY DEFAULT lets an insert give the identity column its own value, which SQL Server
            // refuses unless IDENTITY_INSERT is on.
            sb.Append($"GENERATED BY DEFAULT AS IDENTITY (START WITH {startWith} INCREMENT BY {inc})");
            return true;
        }
        return DdlType(u, sb);
    }

    bool DdlType(string u, StringBuilder sb)
    {
        var prev = PrevSig();
        bool typePos = prev != null && (prev.Kind == K.QId || prev.Kind == K.Word) && !(prev.Is("TABLE") || prev.Is("CONSTRAINT") || prev.Is("KEY") || prev.Is("ADD") || prev.Is("COLUMN") || prev.Is("REFERENCES") || prev.Is("NOT") || prev.Is("NULL") || prev.Is("DEFAULT"));
        if (typePos && TSql.MapType(u, "") != null)
        {
            p--; t[p] = new Tok(K.Word, u); var mapped = TypeAt(out var raw);
            sb.Append(mapped);
            // citext has no length: SQL Server refuses a longer string for a column such as NVarChar(50)
            if (mapped == "citext" && int.TryParse(raw.Substring(raw.IndexOf('(') + 1).TrimEnd(')'), out var len))
                sb.Append($" CHECK (char_length(\"{prev.Text.ToLowerInvariant()}\") <= {len})");
            return true;
        }
        return false;
    }

    Tok PrevSig()
    {
        for (int i = p - 2; i >= 0; i--) if (t[i].Kind != K.Ws) return t[i];
        return null;
    }
}

class TdsError : Exception
{
    public int Number;
    public TdsError(int number, string message) : base(message) { Number = number; }
}
