// Stands in for Microsoft SQL Server: one client connection speaking TDS 7.4 (PRELOGIN without
// encryption, LOGIN7, SQL batches, RPC sp_executesql, transaction manager requests, attention).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    class TdsSession
    {
        readonly TcpClient _client;
        readonly NetworkStream _stream;
        readonly string _dataDir;
        int _packetSize = 4096;
        Database _db;
        // the login's database and the one USE has switched to
        string _loginDatabase, _database;
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        // the password of the login sa; null lets every login in
        public static string SaPassword;

        public TdsSession(TcpClient client, string dataDir)
        {
            _client = client;
            _client.NoDelay = true;
            _stream = client.GetStream();
            _dataDir = dataDir;
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    byte type, status;
                    byte[] msg = ReadMessage(out type, out status);
                    if (msg == null) break;
                    if ((status & 0x08) != 0 && _db != null) { _db.Reset(); if (_database != _loginDatabase) Use(_loginDatabase, null); }
                    var w = new TokenWriter();
                    var watch = System.Diagnostics.Stopwatch.StartNew();
                    switch (type)
                    {
                        case 0x12: PreLogin(w); break;
                        case 0x10: Login(msg, w); break;
                        case 0x01: Batch(msg, w); break;
                        case 0x03: Rpc(msg, w); break;
                        case 0x0E: Transaction(msg, w); break;
                        // An attention is only acknowledged here. Each request is answered in full
                        // before the next one is read, so there is never a running request to
                        // cancel, whereas SQL Server stops the request in progress.
                        case 0x06: w.Done(0xFD, 0x20, 0); break;
                        default: w.Error(50000, "Unsupported request type " + type, 20); w.Done(0xFD, 0x02, 0); break;
                    }
                    Send(0x04, w.ToArray());
                    if (Database.Verbose) Console.Error.WriteLine("request 0x{0:X2} answered in {1} ms", type, watch.ElapsedMilliseconds);
                }
            }
            catch (Exception e) { Console.Error.WriteLine("session ended: " + e.Message); }
            finally { if (_db != null) _db.Dispose(); _client.Close(); }
        }

        byte[] ReadMessage(out byte type, out byte status)
        {
            var ms = new MemoryStream();
            type = 0; status = 0;
            bool first = true;
            while (true)
            {
                byte[] h = ReadExact(8);
                if (h == null) return null;
                if (first) { type = h[0]; status = h[1]; first = false; }
                int len = (h[2] << 8) | h[3];
                byte[] body = ReadExact(len - 8);
                if (body == null) return null;
                ms.Write(body, 0, body.Length);
                if ((h[1] & 0x01) != 0) return ms.ToArray();
            }
        }

        byte[] ReadExact(int n)
        {
            var b = new byte[n];
            int off = 0;
            while (off < n)
            {
                int r = _stream.Read(b, off, n - off);
                if (r <= 0) return null;
                off += r;
            }
            return b;
        }

        void Send(byte type, byte[] data)
        {
            // All packets of a reply go out in one write.
            int max = _packetSize - 8, off = 0;
            byte id = 1;
            var all = new MemoryStream();
            do
            {
                int len = Math.Min(max, data.Length - off);
                bool last = off + len >= data.Length;
                all.WriteByte(type); all.WriteByte((byte)(last ? 1 : 0));
                all.WriteByte((byte)((len + 8) >> 8)); all.WriteByte((byte)(len + 8));
                // The SPID field of every packet header is written as 0, where SQL Server puts the
                // session's id.
                all.WriteByte(0); all.WriteByte(0); all.WriteByte(id++); all.WriteByte(0);
                all.Write(data, off, len);
                off += len;
            } while (off < data.Length);
            _stream.Write(all.GetBuffer(), 0, (int)all.Length);
        }

        void PreLogin(TokenWriter w)
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS
            byte[][] values = { new byte[] { 11, 0, 0x08, 0x34, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            byte[] tokens = { 0, 1, 2, 3, 4 };
            int off = tokens.Length * 5 + 1;
            var data = new MemoryStream();
            for (int i = 0; i < tokens.Length; i++)
            {
                w.Byte(tokens[i]); w.Byte((byte)(off >> 8)); w.Byte((byte)off);
                w.Byte((byte)(values[i].Length >> 8)); w.Byte((byte)values[i].Length);
                off += values[i].Length;
                data.Write(values[i], 0, values[i].Length);
            }
            w.Byte(0xFF);
            w.Bytes(data.ToArray());
        }

        static string Ucs2(byte[] msg, int offField)
        {
            int off = BitConverter.ToUInt16(msg, offField), len = BitConverter.ToUInt16(msg, offField + 2);
            return Encoding.Unicode.GetString(msg, off, len * 2);
        }

        void Login(byte[] msg, TokenWriter w)
        {
            int size = BitConverter.ToInt32(msg, 8);
            if (size >= 512 && size <= 32767) _packetSize = size;
            string user = Ucs2(msg, 40);
            // LOGIN7 password: each byte XOR 0xA5, then its nibbles swapped
            byte[] password = new byte[BitConverter.ToUInt16(msg, 46) * 2];
            for (int i = 0; i < password.Length; i++) { int b = msg[BitConverter.ToUInt16(msg, 44) + i] ^ 0xA5; password[i] = (byte)((b << 4) | (b >> 4)); }
            // When a password is set, only the login sa can get in. SQL Server checks each login
            // against its own list of logins.
            if (SaPassword != null && (!user.Equals("sa", StringComparison.OrdinalIgnoreCase) || Encoding.Unicode.GetString(password) != SaPassword))
            {
                w.Error(18456, "Login failed for user '" + user + "'.", 14);
                w.Done(0xFD, 0x02, 0);
                return;
            }
            string database = Ucs2(msg, 68);
            if (string.IsNullOrEmpty(database)) database = "master";
            _db = new Database(_dataDir, database);
            _loginDatabase = _database = database;
            w.EnvChange(1, database, "master");
            w.Byte(0xE3); w.UShort(1 + 1 + Collation.Length + 1); w.Byte(7); w.Byte((byte)Collation.Length); w.Bytes(Collation); w.Byte(0);
            w.EnvChange(2, "us_english", "");
            w.EnvChange(4, _packetSize.ToString(), "4096");
            string prog = "Microsoft SQL Server";
            w.Byte(0xAD); w.UShort(1 + 4 + 1 + prog.Length * 2 + 4);
            w.Byte(1); w.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }); w.BVarChar(prog);
            w.Bytes(new byte[] { 11, 0, 0x08, 0x34 });
            w.Done(0xFD, 0, 0);
        }

        static int SkipHeaders(byte[] msg)
        {
            return msg.Length >= 4 ? BitConverter.ToInt32(msg, 0) : 0;
        }

        void Batch(byte[] msg, TokenWriter w)
        {
            int off = SkipHeaders(msg);
            string sql = Encoding.Unicode.GetString(msg, off, msg.Length - off);
            Execute(sql, new Dictionary<string, object>(), w, false);
        }

        void Execute(string sql, Dictionary<string, object> args, TokenWriter w, bool inProc)
        {
            byte doneToken = inProc ? (byte)0xFF : (byte)0xFD;
            List<string> statements = SqlTranslator.Split(sql);
            if (statements.Count == 0) { if (!inProc) w.Done(0xFD, 0, 0); return; }
            for (int i = 0; i < statements.Count; i++)
            {
                bool last = i == statements.Count - 1;
                ushort more = (ushort)(last && !inProc ? 0 : 1);
                try
                {
                    // USE [db] switches the session's database; the rest of the statement runs there
                    // (the GP queries send USE [company] and their query in one statement)
                    string statement = statements[i];
                    Match use = Regex.Match(statement, @"^\s*use\s+(\[[^\]]*\]|\w+)\s*", RegexOptions.IgnoreCase);
                    if (use.Success)
                    {
                        Use(use.Groups[1].Value.Trim('[', ']'), w);
                        if (statement.Substring(use.Length).Trim().Length > 0) statement = statement.Substring(use.Length);
                    }
                    StatementResult r = _db.Execute(statement, args, w);
                    if (r.Columns != null)
                    {
                        w.ColMetadata(r.Columns);
                        foreach (object[] row in r.Rows) w.Row(r.Columns, row);
                    }
                    w.Done(doneToken, (ushort)(more | (r.RowCount >= 0 ? 0x10 : 0)), Math.Max(r.RowCount, 0), r.Columns != null);
                }
                catch (Exception e)
                {
                    SqlError(e, w);
                    w.Done(doneToken, (ushort)(0x02 | (inProc ? 1 : 0)), 0);
                    // The first failing statement ends the whole batch here. SQL Server goes on
                    // with the next statement after statement-level errors such as a duplicate
                    // key.
                    return;
                }
            }
        }

        void Use(string database, TokenWriter w)
        {
            if (database.Length == 0) throw new InvalidOperationException("Cannot use empty object or column names.");
            if (string.Equals(database, _database, StringComparison.OrdinalIgnoreCase)) return;
            _db.Dispose();
            _db = new Database(_dataDir, database);
            if (w != null) w.EnvChange(1, database, _database);
            _database = database;
        }

        void SqlError(Exception e, TokenWriter w)
        {
            string m = e.Message.Replace("SQLite error", "").Replace("\r", " ").Replace("\n", " ").Trim();
            // Only these four SQLite messages get SQL Server's error numbers. Any other failure is
            // reported as 50000, where SQL Server would give the number of that particular error.
            int number = 50000;
            if (m.Contains("no such table")) number = 208;
            else if (m.Contains("UNIQUE constraint")) number = 2627;
            else if (m.Contains("no such column")) number = 207;
            else if (m.Contains("syntax error")) number = 102;
            Console.Error.WriteLine("error: " + m);
            w.Error(number, m, 16);
        }

        // One request may carry several RPCs (a command set), separated by a batch flag byte.
        void Rpc(byte[] msg, TokenWriter w)
        {
            var r = new TdsReader(msg, SkipHeaders(msg));
            while (true)
            {
                int nameLen = r.UShort();
                string proc;
                if (nameLen == 0xFFFF) { int id = r.UShort(); proc = id == 10 ? "sp_executesql" : "#" + id; }
                else proc = r.Chars(nameLen);
                r.UShort(); // option flags
                var values = new List<KeyValuePair<string, object>>();
                try
                {
                    while (r.Pos < msg.Length && msg[r.Pos] != 0xFF && msg[r.Pos] != 0x80)
                    {
                        string name = r.Chars(r.Byte());
                        r.Byte(); // status flags
                        values.Add(new KeyValuePair<string, object>(name, r.TypedValue()));
                    }
                }
                catch (Exception e)
                {
                    w.Error(8016, "Could not read RPC parameters: " + e.Message, 16);
                    w.Done(0xFE, 0x02, 0);
                    return;
                }
                bool last = r.Pos >= msg.Length;
                if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) && values.Count > 0)
                {
                    var args = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    // The parameter definitions in the second value are never read, and each
                    // argument keeps the type it arrived with. SQL Server's sp_executesql parses
                    // that definition to declare and check the parameters.
                    for (int i = 2; i < values.Count; i++) args[values[i].Key] = values[i].Value;
                    Execute(Convert.ToString(values[0].Value), args, w, true);
                }
                else
                {
                    w.Error(2812, "Could not find stored procedure '" + proc + "'.", 16);
                    w.Done(0xFF, 0x03, 0);
                }
                w.Byte(0x79); w.Int(0);
                w.Done(0xFE, (ushort)(last ? 0 : 1), 0);
                if (last) return;
                r.Byte();
            }
        }

        void Transaction(byte[] msg, TokenWriter w)
        {
            var r = new TdsReader(msg, SkipHeaders(msg));
            int request = r.UShort();
            try
            {
                switch (request)
                {
                    case 5: w.TranEnv(8, _db.Begin()); break;
                    case 7: w.TranEnv(9, _db.Commit()); break;
                    case 8: w.TranEnv(10, _db.Rollback()); break;
                    // A save-transaction request is accepted but does nothing, while SQL Server
                    // would set a savepoint that a later rollback could return to.
                    case 9: break;
                    default: throw new NotSupportedException("Transaction request " + request + " is not supported");
                }
                w.Done(0xFD, 0, 0);
            }
            catch (Exception e)
            {
                SqlError(e, w);
                w.Done(0xFD, 0x02, 0);
            }
        }
    }
}
