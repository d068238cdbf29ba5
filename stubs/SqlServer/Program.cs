// SQL Server stand-in over PostgreSQL, for eCommLib's tests and local use only.
//
// Listens on 127.0.0.1:1433 (SQLSTANDIN_PORT), speaks the part of TDS 7.4 that Mono's
// System.Data.SqlClient uses (PRELOGIN without encryption, LOGIN7, SQLBatch, RPC sp_executesql,
// transaction manager requests, attention) and runs every statement, rewritten from T-SQL, on the
// local PostgreSQL: one database per Initial Catalog (lowercased). A missing database is created
// and loaded from db/<Catalog>.sql (folder: SQLSTANDIN_DB or the first argument; default the
// repo's db/). PostgreSQL is reached with PGCONN (default: unix socket, the current OS user).
// Text columns are citext (case-insensitive like SQL Server's default collation); BIT is boolean
// with int comparisons and assignments allowed; DATETIME keeps the client's 1/300 s values.
using System.Net;
using System.Net.Sockets;
using System.Text;
using Npgsql;

namespace SqlServerStandIn;

static class Program
{
    public static string PgConn;
    public static string DbDir;

    static int Main(string[] args)
    {
        PgConn = Environment.GetEnvironmentVariable("PGCONN")
                 ?? $"Host=/var/run/postgresql;Username={Environment.UserName};Database=postgres";
        DbDir = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("SQLSTANDIN_DB");
        if (string.IsNullOrEmpty(DbDir))
        {
            // the repo's db/ : <repo>/stubs/SqlServer/bin/<cfg>/net10.0 -> <repo>/db
            var d = new DirectoryInfo(AppContext.BaseDirectory);
            while (d != null && !(Directory.Exists(Path.Combine(d.FullName, "db")) && Directory.Exists(Path.Combine(d.FullName, "stubs")))) d = d.Parent;
            DbDir = d != null ? Path.Combine(d.FullName, "db") : "db";
        }
        int port = int.TryParse(Environment.GetEnvironmentVariable("SQLSTANDIN_PORT"), out var pp) ? pp : 1433;
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in on 127.0.0.1:{port}, schemas from {DbDir}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            new Thread(() =>
            {
                try { using (client) new Session(client.GetStream()).Run(); }
                catch (Exception e) { Console.WriteLine("session ended: " + e.Message); }
            }) { IsBackground = true }.Start();
        }
    }
}

/// Creates and prepares the PostgreSQL database behind a catalog.
static class Catalogs
{
    static readonly object Gate = new();
    static readonly HashSet<string> Ready = new();
    public static readonly Dictionary<string, Dictionary<string, string>> Spellings = new();

    // Helpers that let T-SQL run unchanged where PostgreSQL can be taught instead of rewritten.
    const string Helpers = @"
CREATE EXTENSION IF NOT EXISTS citext;
UPDATE pg_cast SET castcontext = 'a' WHERE castsource = 'integer'::regtype AND casttarget = 'boolean'::regtype;
CREATE OR REPLACE FUNCTION scope_identity() RETURNS numeric LANGUAGE plpgsql AS $$ BEGIN RETURN lastval(); EXCEPTION WHEN others THEN RETURN NULL; END $$;
CREATE OR REPLACE FUNCTION getdate() RETURNS timestamp LANGUAGE sql VOLATILE AS $$
  SELECT date_trunc('second', t) + round(round((extract(microseconds FROM t)::numeric % 1000000) * 300 / 1000000) * 10000 / 3.0) * interval '1 microsecond'
  FROM (SELECT clock_timestamp()::timestamp AS t) x $$;
CREATE OR REPLACE FUNCTION datalength(bytea) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT octet_length($1) $$;
CREATE OR REPLACE FUNCTION datalength(text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT 2 * length($1) $$;
CREATE OR REPLACE FUNCTION standin_bool_eq_int(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 = ($2 <> 0) $$;
CREATE OR REPLACE FUNCTION standin_int_eq_bool(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $2 = ($1 <> 0) $$;
CREATE OR REPLACE FUNCTION standin_bool_ne_int(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 <> ($2 <> 0) $$;
CREATE OR REPLACE FUNCTION standin_int_ne_bool(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $2 <> ($1 <> 0) $$;
CREATE OR REPLACE FUNCTION standin_citextcat(citext, citext) RETURNS citext LANGUAGE sql IMMUTABLE AS $$ SELECT ($1::text || $2::text)::citext $$;
CREATE OR REPLACE AGGREGATE standin_sum(integer) (SFUNC = int4pl, STYPE = integer);
CREATE OR REPLACE AGGREGATE standin_sum(bigint) (SFUNC = int8pl, STYPE = bigint);
CREATE OR REPLACE AGGREGATE standin_sum(real) (SFUNC = float4pl, STYPE = real);
CREATE OR REPLACE AGGREGATE standin_sum(double precision) (SFUNC = float8pl, STYPE = double precision);
CREATE OR REPLACE AGGREGATE standin_sum(numeric) (SFUNC = numeric_add, STYPE = numeric);
DO $$ BEGIN
  CREATE OPERATOR = (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = standin_bool_eq_int);
  CREATE OPERATOR = (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = standin_int_eq_bool);
  CREATE OPERATOR <> (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = standin_bool_ne_int);
  CREATE OPERATOR <> (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = standin_int_ne_bool);
  CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);
  CREATE OPERATOR + (LEFTARG = citext, RIGHTARG = citext, FUNCTION = standin_citextcat);
EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
";

    public static string DbName(string catalog) => string.IsNullOrEmpty(catalog) || catalog.Equals("master", StringComparison.OrdinalIgnoreCase) ? "postgres" : catalog.ToLowerInvariant();

    /// Makes sure the catalog's database exists and is prepared; returns its connection string.
    public static string Open(string catalog)
    {
        var db = DbName(catalog);
        var cs = new NpgsqlConnectionStringBuilder(Program.PgConn) { Database = db }.ConnectionString;
        lock (Gate)
        {
            if (Ready.Contains(db)) return cs;
            bool exists;
            using (var admin = new NpgsqlConnection(Program.PgConn))
            {
                admin.Open();
                using var c = new NpgsqlCommand("SELECT 1 FROM pg_database WHERE datname = $1", admin);
                c.Parameters.Add(new NpgsqlParameter { Value = db });
                exists = c.ExecuteScalar() != null;
                string file = null;
                // A missing database is created here and loaded from its schema file, unlike SQL
                // Server, which fails the login with error 4060 for a database that does not
                // exist; this stub raises 4060 only when no schema file matches the catalog.
                if (!exists)
                {
                    file = SchemaFile(catalog);
                    if (file == null) throw new TdsError(4060, $"Cannot open database \"{catalog}\" requested by the login. The login failed. (no {catalog}.sql in {Program.DbDir})");
                    new NpgsqlCommand($"CREATE DATABASE \"{db}\" TEMPLATE template0 ENCODING 'UTF8'", admin).ExecuteNonQuery();
                }
                try
                {
                    using var conn = new NpgsqlConnection(cs);
                    conn.Open();
                    new NpgsqlCommand(Helpers, conn).ExecuteNonQuery();
                    conn.ReloadTypes();
                    if (!exists) LoadSchema(conn, file);
                }
                catch
                {
                    // a half-made database would never be loaded again
                    NpgsqlConnection.ClearAllPools();
                    if (!exists) new NpgsqlCommand($"DROP DATABASE IF EXISTS \"{db}\" WITH (FORCE)", admin).ExecuteNonQuery();
                    throw;
                }
                Spellings[db] = SpellingsOf(SchemaFile(catalog));
            }
            Ready.Add(db);
            return cs;
        }
    }

    static string SchemaFile(string catalog)
    {
        if (!Directory.Exists(Program.DbDir)) return null;
        return Directory.GetFiles(Program.DbDir, "*.sql")
            .FirstOrDefault(f => Path.GetFileNameWithoutExtension(f).Equals(catalog, StringComparison.OrdinalIgnoreCase));
    }

    static Dictionary<string, string> SpellingsOf(string file)
    {
        var d = new Dictionary<string, string>();
        if (file == null) return d;
        foreach (var t in TSql.Tokenize(File.ReadAllText(file)))
            if (t.Kind is K.QId or K.Word) d.TryAdd(t.Text.ToLowerInvariant(), t.Text);
        return d;
    }

    static void LoadSchema(NpgsqlConnection conn, string file)
    {
        Console.WriteLine($"creating {conn.Database} from {file}");
        foreach (var stmt in TSql.Split(TSql.Tokenize(File.ReadAllText(file))))
        {
            var fw = TSql.FirstWord(stmt);
            if (fw is "GO" or "USE" or "SET" or "PRINT") continue;
            if (fw == "CREATE" && stmt.Any(t => t.Is("DATABASE"))) continue;
            // Statements such as ALTER TABLE ... CHECK CONSTRAINT, which have CHECK but no ADD,
            // are skipped here, while SQL Server runs them to enable the named constraints; ALTER
            // statements that ADD a checked constraint still run.
            if (fw == "ALTER" && stmt.Any(t => t.Is("CHECK")) && !stmt.Any(t => t.Is("ADD"))) continue;
            var sql = new Rewriter(stmt, _ => -1, v => "NULL").Run();
            try { new NpgsqlCommand(sql, conn).ExecuteNonQuery(); }
            catch (PostgresException e) { throw new Exception($"{Path.GetFileName(file)}: {e.MessageText} in: {sql}"); }
        }
        // identity sequences follow explicitly inserted keys, as after SET IDENTITY_INSERT
        new NpgsqlCommand(@"DO $$ DECLARE r record; m bigint; BEGIN
  FOR r IN SELECT table_name, column_name FROM information_schema.columns WHERE table_schema = 'public' AND is_identity = 'YES' LOOP
    EXECUTE format('SELECT max(%I) FROM %I', r.column_name, r.table_name) INTO m;
    IF m IS NOT NULL THEN PERFORM setval(pg_get_serial_sequence(quote_ident(r.table_name), r.column_name), m); END IF;
  END LOOP; END $$", conn).ExecuteNonQuery();
    }
}
