// A stand-in for SQL Server, used for running and testing here: this file turns the T-SQL
// that the admin tool and src/db/*.sql use into SQLite, runs it, and runs stored procedures.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlStandIn;

/// <summary>An error sent to the client as an ERROR token (SqlException on its side).</summary>
sealed class SqlError : Exception
{
    public readonly int Number;
    public SqlError(int number, string message) : base(message) { Number = number; }
}

enum K { Word, Var, Str, Num, Id, Sym }

sealed record Tok(K Kind, string Text, int Start, int End)
{
    public bool Is(string word) => Kind == K.Word && Text.Equals(word, StringComparison.OrdinalIgnoreCase);
    public bool IsSym(string s) => Kind == K.Sym && Text == s;
    public string Sql => Kind switch
    {
        K.Str => "'" + Text.Replace("'", "''") + "'",
        K.Id => "\"" + Text.Replace("\"", "\"\"") + "\"",
        _ => Text,
    };
}

/// <summary>One result set, buffered, with the SQL Server type of each column.</summary>
sealed class ResultSet
{
    public string[] Names;
    public string[] Types;   // declared type ("varchar(20)", "int", ...) or one inferred from the values
    public List<object[]> Rows = new();
}

abstract record Item;
sealed record RowsItem(ResultSet Rs) : Item;
sealed record DoneItem(byte Token, ushort Status, ushort Cmd, long Count) : Item; // DONE FD, DONEPROC FE, DONEINPROC FF
sealed record ReturnItem(int Value) : Item;
sealed record ErrorItem(int Number, string Message) : Item;

sealed record ProcParam(string Name, string Type, Tok Default);

static class Lexer
{
    public static List<Tok> Tokens(string s)
    {
        var list = new List<Tok>();
        int i = 0;
        while (i < s.Length)
        {
            char c = s[i];
            int st = i;
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && At(s, i + 1) == '-') { while (i < s.Length && s[i] != '\n') i++; continue; }
            if (c == '/' && At(s, i + 1) == '*') { int e = s.IndexOf("*/", i + 2); i = e < 0 ? s.Length : e + 2; continue; }
            if (c == '\'' || ((c == 'N' || c == 'n') && At(s, i + 1) == '\''))
            {
                if (c != '\'') i++;
                var sb = new StringBuilder();
                i++;
                while (true)
                {
                    if (i >= s.Length) throw new SqlError(105, "Unclosed quotation mark after the character string '" + sb + "'.");
                    if (s[i] == '\'') { if (At(s, i + 1) == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
                    sb.Append(s[i++]);
                }
                list.Add(new Tok(K.Str, sb.ToString(), st, i));
                continue;
            }
            if (char.IsDigit(c) || (c == '.' && char.IsDigit(At(s, i + 1))))
            {
                while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                list.Add(new Tok(K.Num, s[st..i], st, i));
                continue;
            }
            if (char.IsLetter(c) || c == '_' || c == '#' || c == '@')
            {
                i++;
                while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$' || s[i] == '@')) i++;
                list.Add(new Tok(c == '@' ? K.Var : K.Word, s[st..i], st, i));
                continue;
            }
            if (c == '[' || c == '"')
            {
                char close = c == '[' ? ']' : '"';
                int e = s.IndexOf(close, i + 1);
                // In SQL Server, ]] inside brackets stands for one ], and "" inside double quotes
                // for one ". Here the identifier ends at the first closing character, or takes the
                // rest of the text when there is none.
                if (e < 0) e = s.Length - 1;
                list.Add(new Tok(K.Id, s[(i + 1)..e], st, e + 1));
                i = e + 1;
                continue;
            }
            string two = i + 1 < s.Length ? s.Substring(i, 2) : "";
            if (two is "<=" or ">=" or "<>" or "!=" or "||") { list.Add(new Tok(K.Sym, two, st, i + 2)); i += 2; continue; }
            list.Add(new Tok(K.Sym, c.ToString(), st, i + 1));
            i++;
        }
        return list;
    }

    static char At(string s, int i) => i < s.Length ? s[i] : '\0';

    static readonly HashSet<string> Starters = new(StringComparer.OrdinalIgnoreCase)
    { "select", "insert", "update", "delete", "exec", "execute", "create", "drop", "declare", "set",
      "truncate", "print", "return", "if", "while", "begin", "use" };

    /// <summary>Splits a batch into statements: at ';' and where a statement keyword begins a new
    /// one without any separator ("Delete ... Insert ..."). CREATE PROCEDURE takes the rest.</summary>
    public static List<List<Tok>> Statements(List<Tok> toks)
    {
        var res = new List<List<Tok>>();
        var cur = new List<Tok>();
        int depth = 0;
        for (int i = 0; i < toks.Count; i++)
        {
            var t = toks[i];
            if (t.IsSym("(")) depth++;
            if (t.IsSym(")")) depth--;
            if (depth == 0 && t.IsSym(";")) { if (cur.Count > 0) res.Add(cur); cur = new(); continue; }
            if (depth == 0 && cur.Count > 0 && t.Kind == K.Word && Starters.Contains(t.Text) && StartsNew(t, cur))
            {
                res.Add(cur);
                cur = new();
            }
            cur.Add(t);
            if (cur.Count == 2 && cur[0].Is("create") && (t.Is("proc") || t.Is("procedure")))
            {
                cur.AddRange(toks.Skip(i + 1));
                break;
            }
        }
        if (cur.Count > 0) res.Add(cur);
        return res;
    }

    static bool StartsNew(Tok t, List<Tok> cur)
    {
        var prev = cur[^1];
        if (t.Is("select"))
        {
            if (prev.Is("union") || prev.Is("all") || prev.Is("except") || prev.Is("intersect")) return false;
            if (cur[0].Is("insert") && !cur.Any(x => x.Is("values") || x.Is("select"))) return false;
        }
        if (t.Is("set") && cur[0].Is("update")) return false;
        if ((t.Is("delete") || t.Is("update")) && prev.Is("on")) return false;
        return true;
    }
}

/// <summary>One connection's database: a SQLite file with the T-SQL functions added.</summary>
sealed class Database : IDisposable
{
    static readonly object CreateLock = new();
    readonly SqliteConnection conn;
    readonly sqlite3 db;
    public readonly string Name;

    Database(string name, string file)
    {
        Name = name;
        conn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, Pooling = false }.ToString());
        conn.Open();
        db = conn.Handle;
        raw.sqlite3_busy_timeout(db, 15000);
        Functions.Register(conn);
    }

    public void Dispose() => conn.Dispose();

    /// <summary>Opens a database by name, creating it from scriptsDir/Name.sql on first use.</summary>
    public static Database Open(string name, string scriptsDir, string dataDir)
    {
        if (string.IsNullOrEmpty(name)) name = "master";
        string script = Directory.Exists(scriptsDir)
            ? Directory.GetFiles(scriptsDir, "*.sql").FirstOrDefault(f => Path.GetFileNameWithoutExtension(f).Equals(name, StringComparison.OrdinalIgnoreCase))
            : null;
        if (script == null && !name.Equals("master", StringComparison.OrdinalIgnoreCase))
            throw new SqlError(4060, $"Cannot open database \"{name}\" requested by the login. The login failed.");
        if (script != null) name = Path.GetFileNameWithoutExtension(script);
        string file = Path.Combine(dataDir, name + ".db");
        lock (CreateLock)
        {
            if (!File.Exists(file))
            {
                Directory.CreateDirectory(dataDir);
                string tmp = file + ".new";
                File.Delete(tmp);
                using (var d = new Database(name, tmp))
                {
                    d.Exec("CREATE TABLE _proc (name TEXT PRIMARY KEY COLLATE NOCASE, source TEXT NOT NULL)");
                    if (script != null)
                    {
                        Console.WriteLine($"creating {name} from {script}");
                        foreach (var batch in Regex.Split(File.ReadAllText(script), @"^\s*GO\s*$",
                                     RegexOptions.Multiline | RegexOptions.IgnoreCase))
                            foreach (var item in d.RunBatch(batch))
                                if (item is ErrorItem e) { d.Dispose(); File.Delete(tmp); throw new Exception($"{script}: {e.Message}"); }
                    }
                }
                File.Move(tmp, file);
            }
        }
        return new Database(name, file);
    }

    public void Exec(string sql)
    {
        if (raw.sqlite3_exec(db, sql) != raw.SQLITE_OK) throw SqliteError();
    }

    // ---- running batches and procedure calls ----

    public List<Item> RunBatch(string text)
    {
        var items = new List<Item>();
        try
        {
            var stmts = Lexer.Statements(Lexer.Tokens(text));
            var vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < stmts.Count; i++)
            {
                var st = stmts[i];
                // A batch that starts with a procedure name runs that procedure.
                if (i == 0 && st[0].Kind is K.Word or K.Id && !IsKeyword(st[0]))
                {
                    ExecProc(st, 0, vars, items);
                    items.Add(new DoneItem(0xFD, 0, 0xE0, 0));
                }
                else RunStatement(st, vars, false, items);
            }
        }
        catch (Exception e) { AddError(items, e, 0xFD); }
        return items;
    }

    /// <summary>An RPC: sp_executesql (proc null: the statement and its parameters) or a procedure.</summary>
    public List<Item> RunRpc(string proc, List<(string Name, object Value)> args)
    {
        var items = new List<Item>();
        try
        {
            if (proc == null)
            {
                if (args.Count == 0) throw new SqlError(8144, "Procedure or function sp_executesql has too many arguments specified.");
                var vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                // The parameter declaration string, args[1], is skipped. Values are bound as they
                // arrive, without the conversion to declared types that SQL Server applies.
                foreach (var a in args.Skip(2)) vars[a.Name] = a.Value;
                foreach (var st in Lexer.Statements(Lexer.Tokens(args[0].Value as string ?? "")))
                    RunStatement(st, vars, true, items);
                items.Add(new ReturnItem(0));
                items.Add(new DoneItem(0xFE, 0, 0xE0, 0));
            }
            else
            {
                var parts = proc.Split('.');
                CallProc(parts[^1], args.Select(a => (a.Name, a.Value)).ToList(), items);
            }
        }
        catch (Exception e) { AddError(items, e, 0xFE); }
        return items;
    }

    static void AddError(List<Item> items, Exception e, byte doneToken)
    {
        var own = Regex.Match(e.Message, "^#(\\d+)#(.*)$");
        var err = e as SqlError ?? (own.Success ? new SqlError(int.Parse(own.Groups[1].Value), own.Groups[2].Value) : new SqlError(50000, e.Message));
        items.Add(new ErrorItem(err.Number, err.Message));
        items.Add(new DoneItem(doneToken, 0x02, 0, 0));
    }

    static readonly HashSet<string> Keywords = new(StringComparer.OrdinalIgnoreCase)
    { "select", "insert", "update", "delete", "exec", "execute", "create", "drop", "declare", "set",
      "truncate", "print", "return", "if", "while", "begin", "use", "with" };
    static bool IsKeyword(Tok t) => t.Kind == K.Word && Keywords.Contains(t.Text);

    void RunStatement(List<Tok> st, Dictionary<string, object> vars, bool inProc, List<Item> items)
    {
        byte done = inProc ? (byte)0xFF : (byte)0xFD;
        string kw = st[0].Text.ToLowerInvariant();
        switch (kw)
        {
            case "exec":
            case "execute":
                ExecProc(st, 1, vars, items);
                items.Add(new DoneItem(done, 0, 0xE0, 0));
                break;
            case "create":
                if (st.Count > 1 && (st[1].Is("proc") || st[1].Is("procedure"))) StoreProc(st);
                else if (st.Count > 1 && st[1].Is("table")) Exec(CreateTable(st));
                else throw new SqlError(102, $"Incorrect syntax near '{st[1].Text}'.");
                items.Add(new DoneItem(done, 0, 0xC6, 0));
                break;
            case "declare":
                // declare @a type [= value] [, ...]
                for (int i = 1; i < st.Count; i++)
                    if (st[i].Kind == K.Var && (i == 1 || st[i - 1].IsSym(",")))
                    {
                        int eq = i + 1;
                        while (eq < st.Count && !st[eq].IsSym("=") && !st[eq].IsSym(",")) eq++;
                        vars[st[i].Text] = eq < st.Count && st[eq].IsSym("=") ? Eval(Until(st, eq + 1, ","), vars) : null;
                    }
                break;
            case "set":
                if (st.Count > 2 && st[1].Kind == K.Var && st[2].IsSym("=")) vars[st[1].Text] = Eval(st.Skip(3).ToList(), vars);
                // In particular, SET NOCOUNT ON leaves the row counts in place, where SQL Server
                // would clear the count flag of each DONE token.
                break; // SET options (NOCOUNT, ANSI_...) change nothing here
            case "print":
            // Unlike SQL Server, USE keeps the connection on its database, and PRINT sends no
            // informational message.
            case "use":
                break;
            case "select":
            case "insert":
            case "update":
            case "delete":
            case "with":
                RunDml(st, vars, done, items);
                break;
            default:
                // IF, WHILE, BEGIN, RETURN, DROP and TRUNCATE start statements in Lexer.Statements
                // but land here and fail with 102, where SQL Server runs them.
                throw new SqlError(102, $"Incorrect syntax near '{st[0].Text}'.");
        }
    }

    static List<Tok> Until(List<Tok> st, int from, string sym)
    {
        var r = new List<Tok>();
        int depth = 0;
        for (int i = from; i < st.Count; i++)
        {
            if (st[i].IsSym("(")) depth++;
            if (st[i].IsSym(")")) depth--;
            if (depth == 0 && st[i].IsSym(sym)) break;
            r.Add(st[i]);
        }
        return r;
    }

    object Eval(List<Tok> expr, Dictionary<string, object> vars)
    {
        var sel = new List<Tok> { new(K.Word, "select", 0, 0) };
        sel.AddRange(expr);
        var rs = Query(Translate.Dml(sel, vars), vars, out _);
        return rs?.Rows.FirstOrDefault()?[0];
    }

    void RunDml(List<Tok> st, Dictionary<string, object> vars, byte done, List<Item> items)
    {
        var rs = Query(Translate.Dml(st, vars), vars, out long changes);
        if (rs != null)
        {
            items.Add(new RowsItem(rs));
            items.Add(new DoneItem(done, 0x10, 0xC1, rs.Rows.Count));
        }
        else
        {
            ushort cmd = st[0].Is("insert") ? (ushort)0xC3 : st[0].Is("delete") ? (ushort)0xC4 : (ushort)0xC5;
            items.Add(new DoneItem(done, 0x10, cmd, changes));
        }
    }

    // ---- stored procedures ----

    void StoreProc(List<Tok> st)
    {
        var (name, _, _) = ParseProc(st);
        var rs = Query("SELECT 1 FROM _proc WHERE name = @n", new() { ["@n"] = name }, out _);
        if (rs.Rows.Count > 0) throw new SqlError(2714, $"There is already an object named '{name}' in the database.");
        Query("INSERT INTO _proc (name, source) VALUES (@n, @s)", new() { ["@n"] = name, ["@s"] = Source(st) }, out _);
    }

    static string Source(List<Tok> st) => string.Join(" ", st.Select(t => t.Sql));

    static (string Name, List<ProcParam> Params, List<Tok> Body) ParseProc(List<Tok> st)
    {
        int i = 2;
        string name = st[i].Text;
        while (i + 2 < st.Count && st[i + 1].IsSym(".")) { i += 2; name = st[i].Text; }
        i++;
        var ps = new List<ProcParam>();
        if (i < st.Count && st[i].IsSym("(")) i++;
        while (i < st.Count && st[i].Kind == K.Var)
        {
            string pname = st[i++].Text;
            string type = st[i++].Text.ToLowerInvariant();
            if (i < st.Count && st[i].IsSym("("))
            {
                int e = st.FindIndex(i, t => t.IsSym(")"));
                type += "(" + string.Concat(st.Skip(i + 1).Take(e - i - 1).Select(t => t.Text)) + ")";
                i = e + 1;
            }
            Tok def = null;
            if (i < st.Count && st[i].IsSym("="))
            {
                def = st[++i];
                if (def.IsSym("-")) { def = new Tok(K.Num, "-" + st[++i].Text, 0, 0); }
                i++;
            }
            // OUTPUT is accepted and ignored, so no value is sent back, where SQL Server returns
            // each output parameter's final value to the caller.
            if (i < st.Count && (st[i].Is("output") || st[i].Is("out"))) i++;
            ps.Add(new ProcParam(pname, type, def));
            if (i < st.Count && st[i].IsSym(",")) i++;
        }
        if (i < st.Count && st[i].IsSym(")")) i++;
        if (i >= st.Count || !st[i].Is("as")) throw new SqlError(156, "Incorrect syntax near the keyword 'AS'.");
        var body = st.Skip(i + 1).ToList();
        if (body.Count > 1 && body[0].Is("begin") && body[^1].Is("end")) body = body.GetRange(1, body.Count - 2);
        return (name, ps, body);
    }

    /// <summary>EXEC name arg, @p = arg, ... (arguments: literals, NULL, DEFAULT or variables).</summary>
    void ExecProc(List<Tok> st, int at, Dictionary<string, object> vars, List<Item> items)
    {
        // The @ret of exec @ret = proc is never assigned, where SQL Server stores the procedure's
        // return status in it.
        if (at + 2 < st.Count && st[at].Kind == K.Var && st[at + 1].IsSym("=")) at += 2; // exec @ret = proc
        string name = st[at].Text;
        while (at + 2 < st.Count && st[at + 1].IsSym(".")) { at += 2; name = st[at].Text; }
        var args = new List<(string, object)>();
        var rest = st.Skip(at + 1).ToList();
        int i = 0;
        while (i < rest.Count)
        {
            var arg = Until(rest, i, ",");
            i += arg.Count + 1;
            string pname = null;
            if (arg.Count > 2 && arg[0].Kind == K.Var && arg[1].IsSym("=")) { pname = arg[0].Text; arg = arg.Skip(2).ToList(); }
            if (arg.Count == 1 && arg[0].Is("default")) continue;
            args.Add((pname, ArgValue(arg, vars)));
        }
        CallProc(name, args, items);
    }

    static object ArgValue(List<Tok> arg, Dictionary<string, object> vars)
    {
        bool neg = arg.Count == 2 && arg[0].IsSym("-");
        var t = neg ? arg[1] : arg[0];
        if (arg.Count != (neg ? 2 : 1)) throw new SqlError(102, $"Incorrect syntax near '{arg.Last().Text}'.");
        switch (t.Kind)
        {
            case K.Str: return t.Text;
            case K.Num:
                string n = (neg ? "-" : "") + t.Text;
                return n.Contains('.') ? decimal.Parse(n, CultureInfo.InvariantCulture) : long.Parse(n, CultureInfo.InvariantCulture);
            case K.Var:
                if (!vars.TryGetValue(t.Text, out var v)) throw new SqlError(137, $"Must declare the scalar variable \"{t.Text}\".");
                return v;
            default:
                if (t.Is("null")) return null;
                return t.Text; // SQL Server takes a bare word as a string argument
        }
    }

    void CallProc(string name, List<(string Name, object Value)> args, List<Item> items)
    {
        var rs = Query("SELECT source FROM _proc WHERE name = @n", new() { ["@n"] = name }, out _);
        if (rs.Rows.Count == 0) throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
        var (pname, ps, body) = ParseProc(Lexer.Tokens((string)rs.Rows[0][0]));
        var vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < args.Count; i++)
        {
            var p = args[i].Name == null
                ? (i < ps.Count ? ps[i] : throw new SqlError(8144, $"Procedure or function {pname} has too many arguments specified."))
                : ps.FirstOrDefault(x => x.Name.Equals(args[i].Name, StringComparison.OrdinalIgnoreCase))
                  ?? throw new SqlError(8145, $"{args[i].Name} is not a parameter for procedure {pname}.");
            // ConvertTo checks neither string lengths nor integer ranges. A varchar(10) parameter
            // keeps a longer value and a tinyint takes 300, where SQL Server truncates the string
            // and raises an arithmetic overflow.
            vars[p.Name] = Functions.ConvertTo(p.Type, args[i].Value);
        }
        foreach (var p in ps.Where(p => !vars.ContainsKey(p.Name)))
        {
            if (p.Default == null) throw new SqlError(201, $"Procedure or function '{pname}' expects parameter '{p.Name}', which was not supplied.");
            vars[p.Name] = Functions.ConvertTo(p.Type, ArgValue(new List<Tok> { p.Default }, vars));
        }
        foreach (var st in Lexer.Statements(body)) RunStatement(st, vars, true, items);
        // The return status is always 0 because RETURN is not run, where SQL Server sends the
        // value given to RETURN.
        items.Add(new ReturnItem(0));
        items.Add(new DoneItem(0xFE, 0, 0xE0, 0));
    }

    // ---- CREATE TABLE ----

    /// <summary>Column types keep their T-SQL names (so result columns get them back); text columns
    /// compare like SQL Server (case and trailing blanks ignored); numeric, int and datetime
    /// columns refuse values that do not convert, as SQL Server does.</summary>
    static string CreateTable(List<Tok> st)
    {
        int open = st.FindIndex(t => t.IsSym("("));
        string table = st[open - 1].Sql;
        var defs = new List<string>();
        int i = open + 1;
        while (i < st.Count)
        {
            var def = Until(st, i, ",");
            i += def.Count + 1;
            if (i > st.Count) def = def.Take(def.Count - 1).ToList(); // drop the closing ')'
            if (def.Count == 0) continue;
            if (def[0].Is("primary") || def[0].Is("unique") || def[0].Is("constraint") || def[0].Is("check") || def[0].Is("foreign"))
            {
                defs.Add(string.Join(" ", def.Where(t => !t.Is("clustered") && !t.Is("nonclustered")).Select(t => t.Sql)));
                continue;
            }
            string col = def[0].Sql, type = def[1].Text.ToLowerInvariant();
            int j = 2;
            if (j < def.Count && def[j].IsSym("("))
            {
                int e = def.FindIndex(j, t => t.IsSym(")"));
                type += "(" + string.Concat(def.Skip(j + 1).Take(e - j - 1).Select(t => t.Text)) + ")";
                j = e + 1;
            }
            var rest = new List<string>();
            bool identity = false;
            for (; j < def.Count; j++)
            {
                var t = def[j];
                if (t.Is("identity")) { identity = true; if (j + 1 < def.Count && def[j + 1].IsSym("(")) j = def.FindIndex(j, x => x.IsSym(")")); }
                else if (t.Is("clustered") || t.Is("nonclustered")) { }
                else if (t.Is("getdate") && j + 2 < def.Count && def[j + 2].IsSym(")")) { rest.Add("(strftime('%Y-%m-%d %H:%M:%f','now','localtime'))"); j += 2; }
                else rest.Add(t.Sql);
            }
            // The identity seed and increment are dropped, and the column becomes the table's key.
            // Unlike SQL Server, an INSERT may give it an explicit value without SET
            // IDENTITY_INSERT.
            if (identity) { defs.Add($"{col} INTEGER PRIMARY KEY AUTOINCREMENT"); continue; }
            string b = Functions.BaseType(type);
            // Lengths such as varchar(20) are kept in the type name only. A longer value is stored
            // whole, where SQL Server rejects it as string or binary data that would be truncated.
            string collate = b.Contains("char") || b.Contains("text") ? " COLLATE TSQL" : "";
            string check = b switch
            {
                "int" or "bigint" or "smallint" or "tinyint" or "bit" => $" CONSTRAINT \"conv:{b}\" CHECK (typeof({col}) IN ('integer','null'))",
                "numeric" or "decimal" or "float" or "real" or "money" => $" CONSTRAINT \"conv:{b}\" CHECK (typeof({col}) IN ('integer','real','null'))",
                "datetime" or "date" or "smalldatetime" or "datetime2" => $" CONSTRAINT \"conv:{b}\" CHECK ({col} IS NULL OR t_isdate({col}))",
                _ => "",
            };
            defs.Add($"{col} {type.ToUpperInvariant()}{collate} {string.Join(" ", rest)}{check}");
        }
        return $"CREATE TABLE {table} ({string.Join(", ", defs)})";
    }

    // ---- running one SQLite statement ----

    /// <summary>Runs one SQLite statement with the variables bound; returns its rows (null when it
    /// returns no columns) and the rows it changed.</summary>
    ResultSet Query(string sql, Dictionary<string, object> vars, out long changes)
    {
        changes = 0;
        if (raw.sqlite3_prepare_v2(db, sql, out sqlite3_stmt stmt) != raw.SQLITE_OK) throw SqliteError();
        try
        {
            for (int i = 1; i <= raw.sqlite3_bind_parameter_count(stmt); i++)
            {
                string name = raw.sqlite3_bind_parameter_name(stmt, i).utf8_to_string();
                if (!vars.TryGetValue(name, out var v)) throw new SqlError(137, $"Must declare the scalar variable \"{name}\".");
                switch (v)
                {
                    case null: raw.sqlite3_bind_null(stmt, i); break;
                    case string s: raw.sqlite3_bind_text(stmt, i, s); break;
                    case bool b: raw.sqlite3_bind_int64(stmt, i, b ? 1 : 0); break;
                    case long or int or short or byte: raw.sqlite3_bind_int64(stmt, i, Convert.ToInt64(v)); break;
                    case double or float or decimal: raw.sqlite3_bind_double(stmt, i, Convert.ToDouble(v)); break;
                    case DateTime d: raw.sqlite3_bind_text(stmt, i, Functions.Iso(d)); break;
                    case byte[] bytes: raw.sqlite3_bind_blob(stmt, i, bytes); break;
                    default: raw.sqlite3_bind_text(stmt, i, Convert.ToString(v, CultureInfo.InvariantCulture)); break;
                }
            }
            int n = raw.sqlite3_column_count(stmt);
            ResultSet rs = null;
            if (n > 0)
            {
                rs = new ResultSet { Names = new string[n], Types = new string[n] };
                for (int c = 0; c < n; c++)
                {
                    string nm = raw.sqlite3_column_name(stmt, c).utf8_to_string();
                    rs.Names[c] = nm.StartsWith("__c") ? "" : nm;
                    rs.Types[c] = raw.sqlite3_column_decltype(stmt, c).utf8_to_string()?.ToLowerInvariant();
                }
            }
            int rc;
            while ((rc = raw.sqlite3_step(stmt)) == raw.SQLITE_ROW)
            {
                var row = new object[n];
                for (int c = 0; c < n; c++)
                    row[c] = raw.sqlite3_column_type(stmt, c) switch
                    {
                        raw.SQLITE_INTEGER => raw.sqlite3_column_int64(stmt, c),
                        raw.SQLITE_FLOAT => raw.sqlite3_column_double(stmt, c),
                        raw.SQLITE_TEXT => raw.sqlite3_column_text(stmt, c).utf8_to_string(),
                        raw.SQLITE_BLOB => raw.sqlite3_column_blob(stmt, c).ToArray(),
                        _ => null,
                    };
                rs?.Rows.Add(row);
            }
            if (rc != raw.SQLITE_DONE) throw SqliteError();
            if (rs != null) InferTypes(rs);
            else changes = raw.sqlite3_changes(db);
            return rs;
        }
        finally { raw.sqlite3_finalize(stmt); }
    }

    /// <summary>Columns that are not a table column directly take their type from the values.</summary>
    static void InferTypes(ResultSet rs)
    {
        for (int c = 0; c < rs.Names.Length; c++)
        {
            var vals = rs.Rows.Select(r => r[c]).Where(v => v != null).ToList();
            string b = rs.Types[c] == null ? null : Functions.BaseType(rs.Types[c]);
            bool fits = b switch
            {
                null => false,
                "int" or "bigint" or "smallint" or "tinyint" or "bit" or "integer" => vals.All(v => v is long),
                "numeric" or "decimal" or "float" or "real" or "money" => vals.All(v => v is long or double),
                "datetime" or "date" or "smalldatetime" or "datetime2" => vals.All(v => v is string),
                _ => b.Contains("char") || b.Contains("text") ? vals.All(v => v is string or long or double) : false,
            };
            if (fits) { if (b == "integer") rs.Types[c] = "int"; continue; }
            if (vals.Count == 0) rs.Types[c] = "int";
            else if (vals.All(v => v is long)) rs.Types[c] = vals.All(v => (long)v is >= int.MinValue and <= int.MaxValue) ? "int" : "bigint";
            else if (vals.All(v => v is long or double)) rs.Types[c] = "float";
            else if (vals.All(v => v is byte[])) rs.Types[c] = "varbinary(8000)";
            else rs.Types[c] = vals.Any(v => v is string t && t.Length > 4000) ? "nvarchar(max)" : "nvarchar(4000)";
        }
    }

    Exception SqliteError()
    {
        string m = raw.sqlite3_errmsg(db).utf8_to_string();
        var conv = Regex.Match(m, "CHECK constraint failed: conv:(\\w+)");
        if (conv.Success) return new SqlError(8114, $"Error converting data type varchar to {conv.Groups[1].Value}.");
        var own = Regex.Match(m, "^#(\\d+)#(.*)$");
        if (own.Success) return new SqlError(int.Parse(own.Groups[1].Value), own.Groups[2].Value);
        var uq = Regex.Match(m, "UNIQUE constraint failed: (\\w+)\\.");
        // Any unique failure is reported as a primary key violation with an invented PK_ name. SQL
        // Server names the real constraint, says UNIQUE KEY for unique constraints and uses 2601
        // for unique indexes.
        if (uq.Success) return new SqlError(2627, $"Violation of PRIMARY KEY constraint 'PK_{uq.Groups[1].Value}'. Cannot insert duplicate key in object 'dbo.{uq.Groups[1].Value}'.");
        var nn = Regex.Match(m, "NOT NULL constraint failed: (\\w+)\\.(\\w+)");
        if (nn.Success) return new SqlError(515, $"Cannot insert the value NULL into column '{nn.Groups[2].Value}', table '{Name}.dbo.{nn.Groups[1].Value}'; column does not allow nulls.");
        var tb = Regex.Match(m, "no such table: (\\S+)");
        if (tb.Success) return new SqlError(208, $"Invalid object name '{tb.Groups[1].Value}'.");
        var cl = Regex.Match(m, "no such column: (\\S+)");
        if (cl.Success) return new SqlError(207, $"Invalid column name '{cl.Groups[1].Value.Split('.')[^1]}'.");
        return new SqlError(102, m);
    }
}

/// <summary>Rewrites one T-SQL statement's tokens as SQLite text.</summary>
static class Translate
{
    public static string Dml(List<Tok> st, Dictionary<string, object> vars)
    {
        var t = Functions1(st, vars);
        SelectLists(t);
        if (t[0].Is("delete") && !t[1].Is("from")) t.Insert(1, new Tok(K.Word, "from", 0, 0));
        if (t[0].Is("insert") && !t[1].Is("into")) t.Insert(1, new Tok(K.Word, "into", 0, 0));
        return string.Join(" ", t.Select(x => x.Sql));
    }

    static Tok W(string s) => new(K.Word, s, 0, 0);
    static Tok S(string s) => new(K.Sym, s, 0, 0);
    static Tok Str(string s) => new(K.Str, s, 0, 0);

    /// <summary>Functions, hints and operators: with (nolock), getdate()[+n], len, dateadd, datediff,
    /// convert, isnull, and '+' joining strings.</summary>
    static List<Tok> Functions1(List<Tok> st, Dictionary<string, object> vars)
    {
        var o = new List<Tok>();
        for (int i = 0; i < st.Count; i++)
        {
            var t = st[i];
            Tok Next(int k) => i + k < st.Count ? st[i + k] : new Tok(K.Sym, "", 0, 0);
            if (t.Is("with") && Next(1).IsSym("(") && Next(2).Is("nolock") && Next(3).IsSym(")")) { i += 3; continue; }
            if (t.Kind == K.Word && Next(1).IsSym("("))
            {
                string f = t.Text.ToLowerInvariant();
                if (f == "getdate" && Next(2).IsSym(")"))
                {
                    i += 2;
                    if (Next(1).IsSym("+") && (Next(2).Kind == K.Num || (Next(2).IsSym("-") && Next(3).Kind == K.Num)))
                    {
                        string n = Next(2).Kind == K.Num ? Next(2).Text : "-" + Next(3).Text;
                        i += Next(2).Kind == K.Num ? 2 : 3;
                        o.AddRange(new[] { W("t_dateadd"), S("("), Str("d"), S(","), new Tok(K.Num, n, 0, 0), S(","), W("t_getdate"), S("("), S(")"), S(")") });
                    }
                    else o.AddRange(new[] { W("t_getdate"), S("("), S(")") });
                    continue;
                }
                if (f is "len" or "isnull" or "dateadd" or "datediff" or "convert")
                {
                    o.Add(W(f == "isnull" ? "ifnull" : "t_" + f));
                    o.Add(S("("));
                    i += 2;
                    if (f is "dateadd" or "datediff") { o.Add(Str(st[i].Text.ToLowerInvariant())); }
                    else if (f == "convert")
                    {
                        var type = new StringBuilder();
                        int depth = 0;
                        for (; i < st.Count && !(depth == 0 && st[i].IsSym(",")); i++)
                        {
                            if (st[i].IsSym("(")) depth++;
                            if (st[i].IsSym(")")) depth--;
                            type.Append(st[i].Text);
                        }
                        o.Add(Str(type.ToString()));
                        o.Add(S(","));
                    }
                    else i--;
                    continue;
                }
            }
            // Only a string literal or string variable next to '+' turns it into concatenation.
            // Two varchar columns joined by '+' stay SQLite addition, where SQL Server would
            // concatenate them.
            if (t.IsSym("+") && o.Count > 0 && (IsText(o[^1], vars) || IsText(Next(1), vars))) { o.Add(S("||")); continue; }
            o.Add(t);
        }
        return o;
    }

    static bool IsText(Tok t, Dictionary<string, object> vars) =>
        t.Kind == K.Str || (t.Kind == K.Var && vars.TryGetValue(t.Text, out var v) && v is string);

    /// <summary>In every select list: "alias = expr" becomes "expr AS alias", unnamed expressions
    /// get a hidden name (sent as no name), and TOP n moves to a LIMIT at the end.</summary>
    static void SelectLists(List<Tok> t)
    {
        var selects = Enumerable.Range(0, t.Count).Where(i => t[i].Is("select")).Reverse().ToList();
        int hidden = 0;
        foreach (int s in selects)
        {
            int depth = 0, j = s + 1;
            List<Tok> limit = null;
            if (j < t.Count && (t[j].Is("distinct") || t[j].Is("all"))) j++;
            if (j < t.Count && t[j].Is("top"))
            {
                int e = j + 1;
                if (t[e].IsSym("(")) { int d = 0; do { if (t[e].IsSym("(")) d++; if (t[e].IsSym(")")) d--; e++; } while (d > 0); }
                else e++;
                limit = t.GetRange(j + 1, e - j - 1);
                t.RemoveRange(j, e - j);
            }
            // the items, up to FROM / WHERE / the end of this select
            var items = new List<(int From, int To)>();
            int start = j, k = j;
            for (; k < t.Count; k++)
            {
                if (t[k].IsSym("(")) depth++;
                if (t[k].IsSym(")")) { if (depth == 0) break; depth--; }
                if (depth > 0) continue;
                if (t[k].Is("from") || t[k].Is("where") || t[k].Is("into") || t[k].Is("union") || t[k].Is("order") || t[k].Is("group")) break;
                if (t[k].IsSym(",")) { items.Add((start, k)); start = k + 1; }
            }
            items.Add((start, k));
            for (int n = items.Count - 1; n >= 0; n--)
            {
                var (a, b) = items[n];
                int len = b - a;
                if (len >= 3 && t[a].Kind is K.Word or K.Id && t[a + 1].IsSym("="))
                {
                    var alias = t[a];
                    t.RemoveRange(a, 2);
                    t.Insert(b - 2, W("AS"));
                    t.Insert(b - 1, alias);
                }
                else if (!Named(t.GetRange(a, len)))
                {
                    t.Insert(b, W("AS"));
                    t.Insert(b + 1, new Tok(K.Id, "__c" + hidden++, 0, 0));
                }
            }
            if (limit != null)
            {
                int e = s + 1;
                for (depth = 0; e < t.Count; e++)
                {
                    if (t[e].IsSym("(")) depth++;
                    if (t[e].IsSym(")")) { if (depth == 0) break; depth--; }
                }
                t.Insert(e, W("LIMIT"));
                t.InsertRange(e + 1, limit);
            }
        }
    }

    static bool Named(List<Tok> item)
    {
        if (item.Count == 0) return true;
        if (item.Count == 1) return item[0].Kind is K.Word or K.Id || item[0].IsSym("*");
        if (item.Count == 3 && item[1].IsSym(".")) return true; // t.col, t.*
        var last = item[^1];
        var before = item[^2];
        if (before.Is("as")) return true;
        return last.Kind is K.Word or K.Id && !last.Is("end") && !last.Is("null") && !before.IsSym(".");
    }
}

/// <summary>The T-SQL functions and conversions, as SQLite functions written in C#.</summary>
static class Functions
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    public static void Register(SqliteConnection c)
    {
        c.CreateCollation("TSQL", (a, b) => string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase));
        c.CreateFunction("t_getdate", (object[] a) => (object)Iso(DateTime.Now), false);
        c.CreateFunction("t_len", (object[] a) => a[0] is null or DBNull ? null : (object)(long)Text(a[0]).TrimEnd(' ').Length, true);
        c.CreateFunction("t_isdate", (object[] a) => (object)(long)(TryDate(a[0], out _) ? 1 : 0), true);
        c.CreateFunction("t_dateadd", (object[] a) => Null(a[1], a[2]) ? null : (object)Iso(DateAdd((string)a[0], Convert.ToInt64(a[1], Inv), Date(a[2]))), true);
        c.CreateFunction("t_datediff", (object[] a) => Null(a[1], a[2]) ? null : (object)DateDiff((string)a[0], Date(a[1]), Date(a[2])), true);
        c.CreateFunction("t_convert", (object[] a) => Null(a[1]) ? null : Convert121((string)a[0], a[1], a.Length > 2 ? Convert.ToInt32(a[2], Inv) : 0), true);
    }

    static bool Null(params object[] v) => v.Any(x => x is null or DBNull);
    static string Text(object v) => v is double d ? d.ToString("R", Inv) : Convert.ToString(v, Inv);

    public static string BaseType(string type) { int p = type.IndexOf('('); return (p < 0 ? type : type[..p]).Trim().ToLowerInvariant(); }

    public static string Iso(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);

    static readonly string[] Formats = { "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd", "yyyyMMdd", "yyyy-MM-ddTHH:mm:ss.FFFFFFF" };

    public static bool TryDate(object v, out DateTime d)
    {
        d = default;
        switch (v)
        {
            case null or DBNull: return false;
            case DateTime dt: d = dt; return true;
            case long or double: d = new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v, Inv)); return true;
            case string s:
                s = s.Trim();
                return DateTime.TryParseExact(s, Formats, Inv, DateTimeStyles.None, out d)
                       || DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out d);
            default: return false;
        }
    }

    public static DateTime Date(object v) =>
        TryDate(v, out var d) ? d : throw new Exception("#241#Conversion failed when converting date and/or time from character string.");

    /// <summary>
    /// DateAdd here and DateDiff below know only these units. Other units SQL Server accepts, such
    /// as quarter, week and dayofyear, fail here with 155.
    /// </summary>
    static DateTime DateAdd(string unit, long n, DateTime d) => unit switch
    {
        "year" or "yy" or "yyyy" => d.AddYears((int)n),
        "month" or "mm" or "m" => d.AddMonths((int)n),
        "day" or "dd" or "d" => d.AddDays(n),
        "hour" or "hh" => d.AddHours(n),
        "minute" or "mi" or "n" => d.AddMinutes(n),
        "second" or "ss" or "s" => d.AddSeconds(n),
        "millisecond" or "ms" => d.AddMilliseconds(n),
        _ => throw new Exception($"#155#'{unit}' is not a recognized dateadd option."),
    };

    static long DateDiff(string unit, DateTime a, DateTime b) => unit switch
    {
        "year" or "yy" or "yyyy" => b.Year - a.Year,
        "month" or "mm" or "m" => (b.Year - a.Year) * 12 + b.Month - a.Month,
        "day" or "dd" or "d" => (long)(b.Date - a.Date).TotalDays,
        "hour" or "hh" => b.Ticks / TimeSpan.TicksPerHour - a.Ticks / TimeSpan.TicksPerHour,
        "minute" or "mi" or "n" => b.Ticks / TimeSpan.TicksPerMinute - a.Ticks / TimeSpan.TicksPerMinute,
        "second" or "ss" or "s" => b.Ticks / TimeSpan.TicksPerSecond - a.Ticks / TimeSpan.TicksPerSecond,
        "millisecond" or "ms" => b.Ticks / TimeSpan.TicksPerMillisecond - a.Ticks / TimeSpan.TicksPerMillisecond,
        _ => throw new Exception($"#155#'{unit}' is not a recognized datediff option."),
    };

    /// <summary>CONVERT(type, value[, style]); style 121 gives 'yyyy-mm-dd hh:mi:ss.mmm'.</summary>
    static object Convert121(string type, object v, int style)
    {
        string b = BaseType(type);
        if (b.Contains("char"))
        {
            string s;
            // With style 0, a date keeps its stored text form, and styles not listed give
            // yyyy-mm-dd hh:mi:ss.mmm. SQL Server gives mon dd yyyy hh:miAM for styles 0 and 100.
            if (style != 0 && TryDate(v, out var d))
                s = style switch { 120 => d.ToString("yyyy-MM-dd HH:mm:ss", Inv), 101 => d.ToString("MM/dd/yyyy", Inv), 103 => d.ToString("dd/MM/yyyy", Inv), 112 => d.ToString("yyyyMMdd", Inv), 108 => d.ToString("HH:mm:ss", Inv), _ => Iso(d) };
            else s = Text(v);
            int p = type.IndexOf('(');
            // A varchar with no length is not cut here, where CONVERT in SQL Server uses a length
            // of 30.
            if (p > 0 && int.TryParse(type[(p + 1)..^1], out int max) && s.Length > max) s = s[..max];
            return s;
        }
        return ConvertTo(type, v) switch { DateTime d => Iso(d), var x => x };
    }

    /// <summary>A value converted to a declared T-SQL type (procedure parameters, CONVERT).</summary>
    public static object ConvertTo(string type, object v)
    {
        if (v is null or DBNull) return null;
        string b = BaseType(type);
        try
        {
            switch (b)
            {
                case "int" or "bigint" or "smallint" or "tinyint":
                    return v switch { string s => long.Parse(s.Trim(), Inv), bool x => x ? 1L : 0L, double or decimal => (long)Math.Truncate(Convert.ToDecimal(v)), _ => Convert.ToInt64(v, Inv) };
                case "bit":
                    return v switch
                    {
                        string s when s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) => 1L,
                        string s when s.Trim().Equals("false", StringComparison.OrdinalIgnoreCase) => 0L,
                        string s => decimal.Parse(s.Trim(), Inv) != 0 ? 1L : 0L,
                        bool x => x ? 1L : 0L,
                        _ => Convert.ToDecimal(v, Inv) != 0 ? 1L : 0L,
                    };
                case "numeric" or "decimal" or "money" or "float" or "real":
                    // Numeric, decimal and money become double, so declared precision and scale
                    // are neither kept nor rounded to, unlike SQL Server's exact decimals.
                    return v switch { string s => double.Parse(s.Trim(), NumberStyles.Float, Inv), bool x => x ? 1.0 : 0.0, _ => Convert.ToDouble(v, Inv) };
                case "datetime" or "date" or "smalldatetime" or "datetime2":
                    return Date(v);
                default:
                    return v switch { bool x => x ? "1" : "0", DateTime d => Iso(d), _ => Text(v) };
            }
        }
        catch (Exception e) when (e is FormatException or OverflowException or InvalidCastException)
        {
            string from = v is string ? "varchar" : v is DateTime ? "datetime" : "numeric";
            throw new SqlError(8114, $"Error converting data type {from} to {b}.");
        }
    }
}
