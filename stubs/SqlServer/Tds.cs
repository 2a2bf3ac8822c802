// Stand-in for SQL Server: the TDS protocol as System.Data.SqlClient speaks it (PRELOGIN without
// encryption, LOGIN7, SQL batches, RPC sp_executesql, transactions, bulk load), answered from SQLite.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn {
    public class Tds {
        public static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };   // Chinese_PRC_CI_AS
        static readonly DateTime Epoch = new DateTime(1900, 1, 1);

        readonly NetworkStream stream;
        Session session;
        int packetSize = 4096;
        string bulkTable;

        public Tds(TcpClient client) {
            stream = client.GetStream();
        }

        public void Run() {
            try {
                byte type;
                byte[] message;
                while ((message = ReadMessage(out type)) != null) {
                    MemoryStream reply = new MemoryStream();
                    BinaryWriter w = new BinaryWriter(reply, Encoding.Unicode);
                    switch (type) {
                        case 0x12: PreLogin(w); break;
                        case 0x10: Login(message, w); break;
                        case 0x01: Batch(message, w); break;
                        case 0x03: Rpc(message, w); break;
                        case 0x0E: Transaction(message, w); break;
                        case 0x07: BulkLoad(message, w); break;
                        // An attention is answered at once with an acknowledging DONE. Each
                        // request here has already run to completion, so nothing is cancelled,
                        // whereas SQL Server stops the running batch.
                        case 0x06: Done(w, 0xFD, 0x0020, 0); break;
                        default: Error(w, 0, "Unsupported TDS message " + type); Done(w, 0xFD, 0x0002, 0); break;
                    }
                    Send(reply.ToArray());
                    if (session == null && type == 0x10) session = new Session();
                }
            } catch (Exception e) {
                if (!(e is IOException) && !(e is SocketException)) Console.Error.WriteLine(e);
            } finally {
                if (session != null) {
                    session.Rollback();
                    session.Dispose();
                }
                stream.Dispose();
            }
        }

        byte[] ReadMessage(out byte type) {
            MemoryStream ms = new MemoryStream();
            type = 0;
            while (true) {
                byte[] header = ReadExact(8);
                if (header == null) return null;
                type = header[0];
                int length = (header[2] << 8) | header[3];
                byte[] body = ReadExact(length - 8);
                if (body == null) return null;
                ms.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0) return ms.ToArray();
            }
        }

        byte[] ReadExact(int n) {
            byte[] buf = new byte[n];
            int got = 0;
            while (got < n) {
                int r = stream.Read(buf, got, n - got);
                if (r <= 0) return null;
                got += r;
            }
            return buf;
        }

        void Send(byte[] data) {
            int max = packetSize - 8;
            int offset = 0;
            byte id = 1;
            do {
                int len = Math.Min(max, data.Length - offset);
                bool last = offset + len >= data.Length;
                byte[] packet = new byte[len + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((len + 8) >> 8);
                packet[3] = (byte)((len + 8) & 0xFF);
                packet[6] = id++;
                Array.Copy(data, offset, packet, 8, len);
                stream.Write(packet, 0, packet.Length);
                offset += len;
            } while (offset < data.Length);
            stream.Flush();
        }

        // ---- login ----

        void PreLogin(BinaryWriter w) {
            // options: VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS; terminator
            byte[][] values = { new byte[] { 12, 0, 0x0F, 0xA0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            int offset = values.Length * 5 + 1;
            for (int i = 0; i < values.Length; i++) {
                w.Write((byte)i);
                w.Write((byte)(offset >> 8)); w.Write((byte)offset);
                w.Write((byte)(values[i].Length >> 8)); w.Write((byte)values[i].Length);
                offset += values[i].Length;
            }
            w.Write((byte)0xFF);
            foreach (byte[] v in values) w.Write(v);
        }

        /// <summary>
        /// Unlike SQL Server, this stub never checks the user name or password and never checks
        /// that the requested database exists, so every LOGIN7 succeeds.
        /// </summary>
        void Login(byte[] m, BinaryWriter w) {
            int requested = BitConverter.ToInt32(m, 8);
            bool featureExt = (m[27] & 0x10) != 0;
            string database = LoginString(m, 68);
            EnvChange(w, 1, string.IsNullOrEmpty(database) ? "Ixtalix" : database, "master");
            EnvChangeBytes(w, 7, Collation);
            EnvChange(w, 2, "us_english", "");
            int size = requested >= 512 && requested <= 32767 ? requested : 4096;
            EnvChange(w, 4, size.ToString(), "4096");
            // LOGINACK
            byte[] prog = Encoding.Unicode.GetBytes("Microsoft SQL Server");
            w.Write((byte)0xAD);
            w.Write((ushort)(1 + 4 + 1 + prog.Length + 4));
            w.Write((byte)1);
            w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            w.Write((byte)(prog.Length / 2)); w.Write(prog);
            w.Write(new byte[] { 12, 0, 0x0F, 0xA0 });
            if (featureExt) w.Write(new byte[] { 0xAE, 0xFF });
            Done(w, 0xFD, 0, 0);
            packetSize = size;
        }

        static string LoginString(byte[] m, int at) {
            int offset = BitConverter.ToUInt16(m, at), length = BitConverter.ToUInt16(m, at + 2);
            return Encoding.Unicode.GetString(m, offset, length * 2);
        }

        void EnvChange(BinaryWriter w, byte type, string now, string before) {
            byte[] a = Encoding.Unicode.GetBytes(now), b = Encoding.Unicode.GetBytes(before);
            w.Write((byte)0xE3);
            w.Write((ushort)(1 + 1 + a.Length + 1 + b.Length));
            w.Write(type);
            w.Write((byte)now.Length); w.Write(a);
            w.Write((byte)before.Length); w.Write(b);
        }

        void EnvChangeBytes(BinaryWriter w, byte type, byte[] now) {
            w.Write((byte)0xE3);
            w.Write((ushort)(1 + 1 + now.Length + 1));
            w.Write(type);
            w.Write((byte)now.Length); w.Write(now);
            w.Write((byte)0);
        }

        // ---- requests ----

        static int SkipHeaders(byte[] m) {
            return BitConverter.ToInt32(m, 0);
        }

        void Batch(byte[] m, BinaryWriter w) {
            int start = SkipHeaders(m);
            string sql = Encoding.Unicode.GetString(m, start, m.Length - start);
            Match bulk = Regex.Match(sql, @"^\s*insert\s+bulk\s+([^\s(]+)", RegexOptions.IgnoreCase);
            if (bulk.Success) {
                bulkTable = bulk.Groups[1].Value.Trim('[', ']');
                bulkTable = bulkTable.Substring(bulkTable.LastIndexOf('.') + 1).Trim('[', ']');
                Done(w, 0xFD, 0, 0);
                return;
            }
            Execute(w, sql, null, false);
        }

        void Execute(BinaryWriter w, string sql, Dictionary<string, object> parameters, bool inProc) {
            byte done = inProc ? (byte)0xFF : (byte)0xFD;
            try {
                List<StatementResult> results = session.ExecuteBatch(sql, parameters);
                for (int i = 0; i < results.Count; i++) {
                    StatementResult r = results[i];
                    bool more = inProc || i < results.Count - 1;
                    if (r.Result != null) WriteResult(w, r.Result);
                    ushort status = (ushort)((more ? 0x0001 : 0) | (r.RowsAffected >= 0 ? 0x0010 : 0));
                    Done(w, done, status, Math.Max(0, r.RowsAffected), r.Result != null ? (ushort)0xC1 : (ushort)0xC5);
                }
                if (results.Count == 0) Done(w, done, (ushort)(inProc ? 1 : 0), 0);
            } catch (SqlError e) {
                Error(w, e.Number, e.Message);
                Done(w, done, (ushort)(inProc ? 1 : 0), 0);
            } catch (Exception e) {
                Error(w, 50000, e.GetType().Name + ": " + e.Message);
                Done(w, done, (ushort)(0x0002 | (inProc ? 1 : 0)), 0);
            }
        }

        void Rpc(byte[] m, BinaryWriter w) {
            BinaryReader r = new BinaryReader(new MemoryStream(m), Encoding.Unicode);
            r.BaseStream.Position = SkipHeaders(m);
            ushort nameLen = r.ReadUInt16();
            string proc;
            if (nameLen == 0xFFFF) {
                ushort id = r.ReadUInt16();
                // Only sp_executesql runs here. Any other procedure, by name or by id, fails with
                // error 2812, where SQL Server would execute it.
                proc = id == 10 ? "sp_executesql" : "proc#" + id;
            } else {
                proc = Encoding.Unicode.GetString(r.ReadBytes(nameLen * 2));
            }
            r.ReadUInt16();
            List<KeyValuePair<string, object>> args = new List<KeyValuePair<string, object>>();
            while (r.BaseStream.Position < r.BaseStream.Length) {
                int len = r.ReadByte();
                string name = Encoding.Unicode.GetString(r.ReadBytes(len * 2));
                r.ReadByte();
                TypeInfo t = ReadTypeInfo(r, false);
                args.Add(new KeyValuePair<string, object>(name, ReadValue(r, t, false)));
            }
            if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) && args.Count > 0) {
                Dictionary<string, object> parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                foreach (KeyValuePair<string, object> a in args.Skip(2)) parameters[a.Key] = a.Value;
                Execute(w, (string)args[0].Value, parameters, true);
                // The return status is always 0 and no output parameters are sent back, unlike SQL
                // Server, which returns values for parameters marked as output.
                ReturnStatus(w, 0);
            } else {
                Error(w, 2812, "Could not find stored procedure '" + proc + "'.");
                ReturnStatus(w, 0);
            }
            Done(w, 0xFE, 0, 0);
        }

        void Transaction(byte[] m, BinaryWriter w) {
            int at = SkipHeaders(m);
            ushort request = BitConverter.ToUInt16(m, at);
            // Every transaction gets the same descriptor, 1, where SQL Server gives each
            // transaction its own.
            byte[] descriptor = BitConverter.GetBytes(1L);
            try {
                if (request == 5) {
                    session.Begin();
                    TransactionEnv(w, 8, descriptor, new byte[0]);
                } else if (request == 7) {
                    session.Commit();
                    TransactionEnv(w, 9, new byte[0], descriptor);
                } else if (request == 8) {
                    session.Rollback();
                    TransactionEnv(w, 10, new byte[0], descriptor);
                }
                // Transaction requests other than begin, commit and rollback still get a plain
                // DONE and change nothing, whereas SQL Server acts on them.
                Done(w, 0xFD, 0, 0);
            } catch (Exception e) {
                Error(w, 50000, e.Message);
                Done(w, 0xFD, 0x0002, 0);
            }
        }

        void TransactionEnv(BinaryWriter w, byte type, byte[] now, byte[] before) {
            w.Write((byte)0xE3);
            w.Write((ushort)(3 + now.Length + before.Length));
            w.Write(type);
            w.Write((byte)now.Length); w.Write(now);
            w.Write((byte)before.Length); w.Write(before);
        }

        void BulkLoad(byte[] m, BinaryWriter w) {
            BinaryReader r = new BinaryReader(new MemoryStream(m), Encoding.Unicode);
            List<string> names = new List<string>();
            List<TypeInfo> types = new List<TypeInfo>();
            List<object[]> rows = new List<object[]>();
            while (r.BaseStream.Position < r.BaseStream.Length) {
                byte token = r.ReadByte();
                if (token == 0x81) {
                    int count = r.ReadUInt16();
                    for (int i = 0; i < count; i++) {
                        r.ReadUInt32(); r.ReadUInt16();
                        TypeInfo t = ReadTypeInfo(r, true);
                        types.Add(t);
                        int len = r.ReadByte();
                        names.Add(Encoding.Unicode.GetString(r.ReadBytes(len * 2)));
                    }
                } else if (token == 0xD1) {
                    rows.Add(types.Select(t => ReadValue(r, t, true)).ToArray());
                } else {
                    break;
                }
            }
            try {
                int n = session.BulkInsert(bulkTable, names, rows);
                Done(w, 0xFD, 0x0010, n);
            } catch (SqlError e) {
                Error(w, e.Number, e.Message);
                Done(w, 0xFD, 0x0002, 0);
            }
        }

        // ---- incoming values ----

        class TypeInfo {
            public byte Type;
            public int MaxLength;
            public int Scale;
            public bool Plp;
            public bool Unicode;
        }

        static TypeInfo ReadTypeInfo(BinaryReader r, bool inMetadata) {
            TypeInfo t = new TypeInfo { Type = r.ReadByte() };
            switch (t.Type) {
                case 0x30: case 0x32: t.MaxLength = 1; break;
                case 0x34: t.MaxLength = 2; break;
                case 0x38: case 0x3A: case 0x3B: case 0x7A: t.MaxLength = 4; break;
                case 0x3C: case 0x3D: case 0x3E: case 0x7F: t.MaxLength = 8; break;
                case 0x1F: break;
                case 0x24: case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: t.MaxLength = r.ReadByte(); break;
                case 0x6A: case 0x6C: t.MaxLength = r.ReadByte(); r.ReadByte(); t.Scale = r.ReadByte(); break;
                case 0x28: break;
                case 0x29: case 0x2A: case 0x2B: t.Scale = r.ReadByte(); break;
                case 0xA5: case 0xAD:
                    t.MaxLength = r.ReadUInt16(); t.Plp = t.MaxLength == 0xFFFF; break;
                case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                    t.MaxLength = r.ReadUInt16(); t.Plp = t.MaxLength == 0xFFFF; r.ReadBytes(5);
                    t.Unicode = t.Type == 0xE7 || t.Type == 0xEF; break;
                case 0x22: case 0x23: case 0x63:
                    t.MaxLength = r.ReadInt32();
                    if (t.Type != 0x22) r.ReadBytes(5);
                    t.Unicode = t.Type == 0x63;
                    if (inMetadata) { int parts = r.ReadByte(); for (int i = 0; i < parts; i++) r.ReadBytes(r.ReadUInt16() * 2); }
                    break;
                default: throw new IOException("Unsupported TDS type 0x" + t.Type.ToString("X2"));
            }
            return t;
        }

        static object ReadValue(BinaryReader r, TypeInfo t, bool inRow) {
            switch (t.Type) {
                case 0x1F: return null;
                case 0x30: return (int)r.ReadByte();
                case 0x32: return r.ReadByte() != 0;
                case 0x34: return (int)r.ReadInt16();
                case 0x38: return r.ReadInt32();
                case 0x7F: return r.ReadInt64();
                case 0x3B: return (double)r.ReadSingle();
                case 0x3E: return r.ReadDouble();
                case 0x3A: case 0x3D: return ReadDateTime(r, t.MaxLength);
                case 0x3C: case 0x7A: return ReadMoney(r, t.MaxLength);
            }
            if (t.Plp) return ReadPlp(r, t);
            int len;
            switch (t.Type) {
                case 0x22: case 0x23: case 0x63:
                    if (inRow) {
                        int ptr = r.ReadByte();
                        if (ptr == 0) return null;
                        r.ReadBytes(ptr + 8);
                    }
                    len = r.ReadInt32();
                    if (len < 0) return null;
                    return Bytes(r.ReadBytes(len), t);
                case 0xA5: case 0xAD: case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                    len = r.ReadUInt16();
                    if (len == 0xFFFF) return null;
                    return Bytes(r.ReadBytes(len), t);
            }
            len = r.ReadByte();
            if (len == 0) return null;
            byte[] b = r.ReadBytes(len);
            switch (t.Type) {
                case 0x26: return len == 8 ? (object)BitConverter.ToInt64(b, 0) : len == 4 ? BitConverter.ToInt32(b, 0) : len == 2 ? BitConverter.ToInt16(b, 0) : (int)b[0];
                case 0x68: return b[0] != 0;
                case 0x6D: return len == 8 ? BitConverter.ToDouble(b, 0) : BitConverter.ToSingle(b, 0);
                case 0x6E: return ReadMoney(new BinaryReader(new MemoryStream(b)), len);
                case 0x6F: return ReadDateTime(new BinaryReader(new MemoryStream(b)), len);
                case 0x24: return new Guid(b);
                case 0x6A: case 0x6C:
                    BigInteger v = new BigInteger(b.Skip(1).Concat(new byte[] { 0 }).ToArray());
                    decimal d = (decimal)v / (decimal)Math.Pow(10, t.Scale);
                    return b[0] == 1 ? d : -d;
                case 0x28: return new DateTime(1, 1, 1).AddDays(b[0] | (b[1] << 8) | (b[2] << 16));
                case 0x2A: case 0x2B: {
                    long ticks = 0;
                    int tl = len - 3 - (t.Type == 0x2B ? 2 : 0);
                    for (int i = tl - 1; i >= 0; i--) ticks = (ticks << 8) | b[i];
                    int days = b[tl] | (b[tl + 1] << 8) | (b[tl + 2] << 16);
                    return new DateTime(1, 1, 1).AddDays(days).AddTicks(ticks * (long)Math.Pow(10, 7 - t.Scale));
                }
                case 0x29: {
                    long ticks = 0;
                    for (int i = len - 1; i >= 0; i--) ticks = (ticks << 8) | b[i];
                    return Epoch.AddTicks(ticks * (long)Math.Pow(10, 7 - t.Scale));
                }
            }
            throw new IOException("Unsupported TDS value type 0x" + t.Type.ToString("X2"));
        }

        static object Bytes(byte[] b, TypeInfo t) {
            switch (t.Type) {
                case 0xE7: case 0xEF: case 0x63: return Encoding.Unicode.GetString(b);
                case 0xA7: case 0xAF: case 0x23: return Encoding.GetEncoding(936).GetString(b);
                default: return b;
            }
        }

        static object ReadPlp(BinaryReader r, TypeInfo t) {
            ulong total = r.ReadUInt64();
            if (total == 0xFFFFFFFFFFFFFFFF) return null;
            MemoryStream ms = new MemoryStream();
            while (true) {
                int chunk = r.ReadInt32();
                if (chunk == 0) break;
                byte[] b = r.ReadBytes(chunk);
                ms.Write(b, 0, b.Length);
            }
            return Bytes(ms.ToArray(), t);
        }

        static DateTime ReadDateTime(BinaryReader r, int len) {
            if (len == 4) {
                ushort days = r.ReadUInt16(), minutes = r.ReadUInt16();
                return Epoch.AddDays(days).AddMinutes(minutes);
            }
            int d = r.ReadInt32();
            uint ticks = r.ReadUInt32();
            return Epoch.AddDays(d).AddMilliseconds(Math.Round(ticks * 10 / 3.0));
        }

        static decimal ReadMoney(BinaryReader r, int len) {
            long v = len == 4 ? r.ReadInt32() : ((long)r.ReadInt32() << 32) | r.ReadUInt32();
            return v / 10000m;
        }

        // ---- outgoing tokens ----

        static void WriteResult(BinaryWriter w, ResultSet rs) {
            w.Write((byte)0x81);
            w.Write((ushort)rs.Columns.Count);
            foreach (ColumnInfo c in rs.Columns) {
                w.Write((uint)0);
                w.Write((ushort)0x0001);
                switch (c.Kind) {
                    case ColumnKind.Int: w.Write((byte)0x26); w.Write((byte)4); break;
                    case ColumnKind.BigInt: w.Write((byte)0x26); w.Write((byte)8); break;
                    case ColumnKind.Bit: w.Write((byte)0x68); w.Write((byte)1); break;
                    case ColumnKind.Float: w.Write((byte)0x6D); w.Write((byte)8); break;
                    case ColumnKind.Decimal: w.Write((byte)0x6A); w.Write((byte)17); w.Write((byte)38); w.Write((byte)c.Scale); break;
                    case ColumnKind.DateTime: w.Write((byte)0x6F); w.Write((byte)8); break;
                    case ColumnKind.VarBinary: w.Write((byte)0xA5); w.Write((ushort)0xFFFF); break;
                    default: w.Write((byte)0xE7); w.Write((ushort)0xFFFF); w.Write(Collation); break;
                }
                string name = c.Name ?? "";
                w.Write((byte)name.Length);
                w.Write(Encoding.Unicode.GetBytes(name));
            }
            foreach (object[] row in rs.Rows) {
                w.Write((byte)0xD1);
                for (int i = 0; i < row.Length; i++) WriteValue(w, rs.Columns[i], row[i]);
            }
        }

        static void WriteValue(BinaryWriter w, ColumnInfo c, object v) {
            switch (c.Kind) {
                case ColumnKind.Int: if (v == null) w.Write((byte)0); else { w.Write((byte)4); w.Write((int)v); } break;
                case ColumnKind.BigInt: if (v == null) w.Write((byte)0); else { w.Write((byte)8); w.Write((long)v); } break;
                case ColumnKind.Bit: if (v == null) w.Write((byte)0); else { w.Write((byte)1); w.Write((byte)((bool)v ? 1 : 0)); } break;
                case ColumnKind.Float: if (v == null) w.Write((byte)0); else { w.Write((byte)8); w.Write((double)v); } break;
                case ColumnKind.Decimal:
                    if (v == null) { w.Write((byte)0); break; }
                    decimal d = Math.Round((decimal)v, c.Scale);
                    BigInteger big = BigInteger.Parse((Math.Abs(d) * (decimal)Math.Pow(10, c.Scale)).ToString("0", System.Globalization.CultureInfo.InvariantCulture));
                    byte[] mag = big.ToByteArray();
                    byte[] fixedMag = new byte[16];
                    Array.Copy(mag, fixedMag, Math.Min(16, mag.Length));
                    w.Write((byte)17); w.Write((byte)(d < 0 ? 0 : 1)); w.Write(fixedMag);
                    break;
                case ColumnKind.DateTime:
                    if (v == null) { w.Write((byte)0); break; }
                    DateTime dt = (DateTime)v;
                    w.Write((byte)8);
                    w.Write((int)(dt.Date - Epoch).TotalDays);
                    w.Write((uint)Math.Round(dt.TimeOfDay.TotalMilliseconds * 3 / 10));
                    break;
                case ColumnKind.VarBinary: WritePlp(w, (byte[])v); break;
                default: WritePlp(w, v == null ? null : Encoding.Unicode.GetBytes((string)v)); break;
            }
        }

        static void WritePlp(BinaryWriter w, byte[] b) {
            if (b == null) { w.Write(0xFFFFFFFFFFFFFFFF); return; }
            w.Write((ulong)b.Length);
            if (b.Length > 0) { w.Write(b.Length); w.Write(b); }
            w.Write(0);
        }

        static void Done(BinaryWriter w, byte token, ushort status, long count, ushort command = 0xC5) {
            w.Write(token);
            w.Write(status);
            w.Write(command);
            w.Write(count);
        }

        static void ReturnStatus(BinaryWriter w, int value) {
            w.Write((byte)0x79);
            w.Write(value);
        }

        static void Error(BinaryWriter w, int number, string message) {
            byte[] msg = Encoding.Unicode.GetBytes(message);
            byte[] server = Encoding.Unicode.GetBytes("Ixtalix");
            w.Write((byte)0xAA);
            w.Write((ushort)(4 + 1 + 1 + 2 + msg.Length + 1 + server.Length + 1 + 4));
            w.Write(number);
            w.Write((byte)1);
            w.Write((byte)16);
            w.Write((ushort)message.Length); w.Write(msg);
            w.Write((byte)7); w.Write(server);
            w.Write((byte)0);
            w.Write(1);
        }
    }
}
