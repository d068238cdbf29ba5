// One client connection of the SQL Server stand-in (see Program.cs): the TDS conversation and
// the running of each statement on PostgreSQL.
using System.Text;
using Npgsql;

namespace SqlServerStandIn;

class Session
{
    readonly PacketIO io;
    NpgsqlConnection pg;
    string catalog;
    bool inTran;
    long tranId;
    long lastRowCount;
    static int nextSpid = 51;
    readonly int spid = Interlocked.Increment(ref nextSpid);

    public Session(Stream s) { io = new PacketIO(s); }

    public void Run()
    {
        try
        {
            while (true)
            {
                int type = io.Read(out var data);
                if (type < 0) return;
                if ((io.LastStatus & 0x18) != 0) Reset();
                switch (type)
                {
                    case 0x12: PreLogin(); break;
                    case 0x10: if (!Login(data)) return; break;
                    case 0x01: Batch(data); break;
                    case 0x03: Rpc(data); break;
                    case 0x0E: TransactionManager(data); break;
                    // An attention is answered with a DONE carrying the attention flag, and
                    // nothing is cancelled, because each request has already run to its end before
                    // the next message is read. SQL Server stops the running request instead.
                    case 0x06:
                        { var tw = new TokenWriter(); tw.Done(Tok_.Done, Tok_.DoneAttn, 0, 0); io.Write(0x04, tw.ToArray()); break; }
                    default:
                        { var tw = new TokenWriter(); tw.Error(40000, 16, $"Unsupported TDS packet type {type}.", "standin"); tw.Done(Tok_.Done, Tok_.DoneError, 0, 0); io.Write(0x04, tw.ToArray()); break; }
                }
            }
        }
        finally { pg?.Dispose(); }
    }

    void Reset()
    {
        if (inTran) { try { Exec("ROLLBACK"); } catch { } inTran = false; }
    }

    void PreLogin()
    {
        // options: VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS
        var opts = new (byte id, byte[] data)[]
        {
            (0, new byte[] { 10, 50, 0x06, 0x40, 0, 0 }),
            (1, new byte[] { 0x02 }),
            (2, new byte[] { 0 }),
            (3, BitConverter.GetBytes(spid)),
            (4, new byte[] { 0 }),
        };
        var ms = new MemoryStream();
        int off = opts.Length * 5 + 1;
        foreach (var (id, d) in opts) { ms.WriteByte(id); ms.WriteByte((byte)(off >> 8)); ms.WriteByte((byte)off); ms.WriteByte(0); ms.WriteByte((byte)d.Length); off += d.Length; }
        ms.WriteByte(0xFF);
        foreach (var (_, d) in opts) ms.Write(d);
        io.Write(0x04, ms.ToArray());
    }

    bool Login(byte[] d)
    {
        int packetSize = BitConverter.ToInt32(d, 8);
        string Field(int at) { int o = BitConverter.ToUInt16(d, at), n = BitConverter.ToUInt16(d, at + 2); return Encoding.Unicode.GetString(d, o, n * 2); }
        // Only the database name and the packet size are read from the login record. The user name
        // and password are never checked, unlike SQL Server, which authenticates them.
        catalog = Field(68);
        var tw = new TokenWriter();
        try
        {
            pg = new NpgsqlConnection(Catalogs.Open(catalog));
            pg.Open();
        }
        catch (Exception e)
        {
            int num = e is TdsError te ? te.Number : 18456;
            tw.Error(num, 14, e.Message, "standin");
            tw.Done(Tok_.Done, Tok_.DoneError, 0, 0);
            io.Write(0x04, tw.ToArray());
            return false;
        }
        if (packetSize >= 512 && packetSize <= 32767) io.PacketSize = packetSize;
        var dbShown = string.IsNullOrEmpty(catalog) ? "master" : catalog;
        tw.EnvString(1, dbShown, "master");
        tw.EnvBytes(7, Values.Collation, Array.Empty<byte>());
        tw.EnvString(4, io.PacketSize.ToString(), io.PacketSize.ToString());
        tw.LoginAck();
        tw.Done(Tok_.Done, 0, 0, 0);
        io.Write(0x04, tw.ToArray());
        return true;
    }

    static int SkipAllHeaders(byte[] d) => d.Length >= 4 ? BitConverter.ToInt32(d, 0) : 0;

    void TransactionManager(byte[] d)
    {
        int o = SkipAllHeaders(d);
        int req = BitConverter.ToUInt16(d, o);
        var tw = new TokenWriter();
        try
        {
            switch (req)
            {
                case 5: // begin
                    if (!inTran) { Exec("BEGIN"); inTran = true; tranId++; }
                    tw.EnvBytes(8, BitConverter.GetBytes(tranId), Array.Empty<byte>());
                    break;
                case 7: case 8: // commit, rollback
                    {
                        bool commit = req == 7;
                        if (inTran) { Exec(commit ? "COMMIT" : "ROLLBACK"); inTran = false; }
                        tw.EnvBytes((byte)(commit ? 9 : 10), Array.Empty<byte>(), BitConverter.GetBytes(tranId));
                        // flags: bit 0 = begin a new transaction afterwards
                        int nameLen = d[o + 2];
                        int fo = o + 3 + nameLen * 2;
                        if (fo < d.Length && (d[fo] & 1) != 0)
                        {
                            Exec("BEGIN"); inTran = true; tranId++;
                            tw.EnvBytes(8, BitConverter.GetBytes(tranId), Array.Empty<byte>());
                        }
                        break;
                    }
                default:
                    // Only begin, commit and rollback are served, and the transaction name is
                    // skipped. SQL Server also serves the other transaction manager requests.
                    throw new TdsError(40001, $"Unsupported transaction manager request {req}.");
            }
            tw.Done(Tok_.Done, 0, 0, 0);
        }
        catch (Exception e)
        {
            tw.Error(e is TdsError te ? te.Number : 50000, 16, e.Message, "standin");
            tw.Done(Tok_.Done, Tok_.DoneError, 0, 0);
        }
        io.Write(0x04, tw.ToArray());
    }

    void Exec(string sql) { using var c = new NpgsqlCommand(sql, pg); c.ExecuteNonQuery(); }

    void Batch(byte[] d)
    {
        int o = SkipAllHeaders(d);
        var text = Encoding.Unicode.GetString(d, o, d.Length - o);
        var tw = new TokenWriter();
        bool ok = RunStatements(tw, text, new List<Values.Param>(), Tok_.Done);
        tw.Done(Tok_.Done, ok ? (ushort)0 : Tok_.DoneError, 0, 0);
        io.Write(0x04, tw.ToArray());
    }

    void Rpc(byte[] d)
    {
        var tw = new TokenWriter();
        var r = new BinaryReader(new MemoryStream(d));
        r.BaseStream.Position = SkipAllHeaders(d);
        bool ok = true;
        try
        {
            while (r.BaseStream.Position < d.Length)
            {
                int nameLen = r.ReadUInt16();
                string proc;
                if (nameLen == 0xFFFF) { int id = r.ReadUInt16(); proc = id == 10 ? "sp_executesql" : "proc#" + id; }
                else proc = Encoding.Unicode.GetString(r.ReadBytes(nameLen * 2));
                r.ReadUInt16(); // option flags
                var ps = new List<Values.Param>();
                while (r.BaseStream.Position < d.Length && d[r.BaseStream.Position] != 0xFF && d[r.BaseStream.Position] != 0xFE)
                    ps.Add(Values.ReadParam(r));
                bool more = r.BaseStream.Position < d.Length;
                if (more) r.ReadByte();
                // Only sp_executesql runs here. SQL Server would run any other named procedure
                // instead of answering 2812.
                if (!proc.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase))
                    throw new TdsError(2812, $"Could not find stored procedure '{proc}'.");
                var stmt = ps.Count > 0 ? ps[0].Value as string ?? "" : "";
                // The second argument of sp_executesql, its parameter declaration text, is
                // skipped. Types come from each parameter's own TDS type info, whereas SQL Server
                // parses that text.
                var args = ps.Skip(2).ToList();
                bool thisOk = RunStatements(tw, stmt, args, Tok_.DoneInProc);
                ok &= thisOk;
                tw.ReturnStatus(thisOk ? 0 : -6);
                tw.Done(Tok_.DoneProc, (ushort)((thisOk ? 0 : Tok_.DoneError) | (more ? Tok_.DoneMore : 0)), 0, 0);
            }
        }
        catch (Exception e)
        {
            tw.Error(e is TdsError te ? te.Number : 50000, 16, e.Message, "standin");
            tw.Done(Tok_.DoneProc, Tok_.DoneError, 0, 0);
        }
        io.Write(0x04, tw.ToArray());
    }

    /// Runs the statements of one batch; stops at the first error (sent as ERROR + DONE).
    bool RunStatements(TokenWriter tw, string text, List<Values.Param> args, byte doneToken)
    {
        var names = args.Select(a => a.Name.ToLowerInvariant()).ToList();
        foreach (var stmt in TSql.Split(TSql.Tokenize(text)))
        {
            var fw = TSql.FirstWord(stmt);
            // These statements are skipped with a bare DONE, so no option changes, no database
            // switch and no PRINT message happen, unlike SQL Server.
            if (fw is "SET" or "USE" or "GO" or "PRINT") { tw.Done(doneToken, Tok_.DoneMore, 0, 0); continue; }
            string sql = null;
            try
            {
                var rw = new Rewriter(stmt, n => names.IndexOf(n.ToLowerInvariant()), Variable);
                sql = rw.Run();
                if (Environment.GetEnvironmentVariable("SQLSTANDIN_TRACE") == "1") Console.WriteLine("SQL: " + sql);
                RunOne(tw, sql, args, rw.Names, fw, doneToken);
            }
            catch (Exception e)
            {
                var (num, msg) = e switch
                {
                    TdsError te => (te.Number, te.Message),
                    PostgresException pe => (pe.SqlState switch { "23505" => 2627, "23503" => 547, "23502" => 515, "42P01" => 208, "42703" => 207, "22001" => 8152, "22003" => 8115, _ => 50000 }, pe.MessageText),
                    _ => (50000, e.Message)
                };
                if (Environment.GetEnvironmentVariable("SQLSTANDIN_TRACE") == "1") Console.WriteLine($"ERROR {num}: {msg} in {sql}");
                tw.Error(num, 16, msg, "standin");
                tw.Done(doneToken, Tok_.DoneError | Tok_.DoneMore, 0, 0);
                // The batch stops at the first failing statement. SQL Server goes on to the next
                // statement after errors such as a key violation.
                return false;
            }
        }
        return true;
    }

    // The library sends no @@ variables; one that arrives is refused.
    string Variable(string v) => throw new TdsError(137, $"Unsupported variable {v}.");

    void RunOne(TokenWriter tw, string sql, List<Values.Param> args, HashSet<string> spelled, string fw, byte doneToken)
    {
        using var cmd = new NpgsqlCommand(sql, pg);
        // only the parameters this statement uses, renumbered in order
        var used = new SortedSet<int>();
        foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(sql, @"\$(\d+)"))
            used.Add(int.Parse(m.Groups[1].Value));
        if (used.Count > 0)
        {
            // parameters are positional; fill every position up to the highest used
            int max = used.Max;
            for (int i = 1; i <= max; i++)
            {
                var a = i - 1 < args.Count ? args[i - 1] : null;
                var np = new NpgsqlParameter { Value = a?.Value ?? DBNull.Value };
                if (a != null) np.NpgsqlDbType = a.PgType;
                cmd.Parameters.Add(np);
            }
        }
        bool savepoint = inTran;
        if (savepoint) Exec("SAVEPOINT standin_stmt");
        try
        {
            using var reader = cmd.ExecuteReader();
            ushort curCmd = fw switch { "INSERT" => 0xC3, "UPDATE" => 0xC5, "DELETE" => 0xC4, _ => 0xC1 };
            if (reader.FieldCount > 0)
            {
                var cols = new List<Column>();
                var spellings = Catalogs.Spellings.GetValueOrDefault(Catalogs.DbName(catalog)) ?? new();
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    var name = reader.GetName(i);
                    if (name == "?column?") name = "";
                    var orig = spelled.FirstOrDefault(s => s.Equals(name, StringComparison.OrdinalIgnoreCase))
                               ?? spellings.GetValueOrDefault(name) ?? name;
                    cols.Add(new Column { Name = orig, Type = MapColumn(reader.GetDataTypeName(i), reader.GetFieldType(i)) });
                }
                var rows = new List<object[]>();
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    for (int i = 0; i < row.Length; i++)
                        row[i] = reader.IsDBNull(i) ? null : cols[i].Type switch
                        {
                            ColType.Date => reader.GetFieldValue<DateTime>(i),
                            ColType.Time => reader.GetFieldValue<TimeSpan>(i),
                            ColType.NVarChar => reader.GetValue(i) is var v && v is string ? v : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture),
                            _ => reader.GetValue(i)
                        };
                    rows.Add(row);
                }
                // The scale sent is the largest among the returned values, capped at 28: values
                // 1.5 and 2.25 give 2, and no non-null value gives 0. SQL Server sends the
                // column's declared scale instead.
                for (int i = 0; i < cols.Count; i++)
                    if (cols[i].Type == ColType.Decimal)
                        cols[i].Scale = (byte)Math.Min(28, rows.Where(r => r[i] != null).Select(r => (int)((decimal.GetBits((decimal)r[i])[3] >> 16) & 0xFF)).DefaultIfEmpty(0).Max());
                Values.WriteColMetadata(tw, cols);
                foreach (var row in rows)
                {
                    tw.W.Write(Tok_.Row);
                    for (int i = 0; i < cols.Count; i++) Values.WriteValue(tw.W, cols[i], row[i]);
                }
                lastRowCount = rows.Count;
                reader.Close();
                tw.Done(doneToken, Tok_.DoneCount | Tok_.DoneMore, curCmd, rows.Count);
            }
            else
            {
                reader.Close();
                lastRowCount = Math.Max(0, reader.RecordsAffected);
                if (curCmd == 0xC1) tw.Done(doneToken, Tok_.DoneMore, curCmd, 0);
                else tw.Done(doneToken, Tok_.DoneCount | Tok_.DoneMore, curCmd, lastRowCount);
            }
            if (savepoint) Exec("RELEASE SAVEPOINT standin_stmt");
        }
        catch
        {
            if (savepoint) Exec("ROLLBACK TO SAVEPOINT standin_stmt");
            throw;
        }
    }

    static ColType MapColumn(string pgType, Type clr)
    {
        if (pgType == "date") return ColType.Date;
        if (pgType.StartsWith("time") && !pgType.StartsWith("timestamp")) return ColType.Time;
        if (clr == typeof(int) || clr == typeof(short) || clr == typeof(byte)) return ColType.Int;
        if (clr == typeof(long)) return ColType.BigInt;
        if (clr == typeof(bool)) return ColType.Bit;
        if (clr == typeof(double)) return ColType.Float;
        if (clr == typeof(float)) return ColType.Real;
        if (clr == typeof(decimal)) return ColType.Decimal;
        if (clr == typeof(DateTime) || clr == typeof(DateTimeOffset)) return ColType.DateTime;
        if (clr == typeof(byte[])) return ColType.VarBinary;
        return ColType.NVarChar;
    }
}
