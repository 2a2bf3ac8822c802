// Stand-in for SQL Server: runs the translated statements on one SQLite connection per client session.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn {
    public enum ColumnKind { Int, BigInt, Bit, Float, Decimal, DateTime, NVarChar, VarBinary }

    public class ColumnInfo {
        public string Name;
        public ColumnKind Kind;
        public int Scale;
    }

    public class ResultSet {
        public List<ColumnInfo> Columns = new List<ColumnInfo>();
        public List<object[]> Rows = new List<object[]>();
    }

    // One statement's outcome: a result set, or a count of rows affected (-1: none to report).
    public class StatementResult {
        public ResultSet Result;
        public int RowsAffected = -1;
    }

    public class SqlError : Exception {
        public int Number;
        public SqlError(int number, string message) : base(message) { Number = number; }
    }

    public class Database {
        public static string FilePath;
        static readonly object CreateLock = new object();

        // Creates the database file from the schema and seed scripts when it is absent.
        public static void EnsureCreated(string schemaFile, string seedFile) {
            lock (CreateLock) {
                if (File.Exists(FilePath)) return;
                string tmp = FilePath + ".new";
                if (File.Exists(tmp)) File.Delete(tmp);
                using (Session s = new Session(tmp)) {
                    s.Exec("PRAGMA journal_mode=WAL");
                    s.ExecuteBatch("begin transaction", null);
                    s.ExecuteBatch(File.ReadAllText(schemaFile), null);
                    s.ExecuteBatch(File.ReadAllText(seedFile), null);
                    s.ExecuteBatch("commit", null);
                }
                File.Move(tmp, FilePath);
            }
        }
    }

    public class Session : IDisposable {
        readonly SqliteConnection conn;
        readonly SqlTranslator translator = new SqlTranslator();
        public bool InTransaction;
        public Session() : this(Database.FilePath) { }

        public Session(string file) {
            conn = new SqliteConnection("Data Source=" + file + ";Version=3;Default Timeout=30;");
            conn.Open();
            Exec("PRAGMA busy_timeout=30000");
            LoadTextColumns();
        }

        public void Exec(string sql) {
            using (SqliteCommand cmd = new SqliteCommand(sql, conn)) cmd.ExecuteNonQuery();
        }

        void LoadTextColumns() {
            List<string> tables = new List<string>();
            using (SqliteCommand cmd = new SqliteCommand("select name from sqlite_master where type='table'", conn))
            using (SqliteDataReader r = cmd.ExecuteReader()) while (r.Read()) tables.Add(r.GetString(0));
            foreach (string t in tables) {
                using (SqliteCommand cmd = new SqliteCommand("PRAGMA table_info(\"" + t + "\")", conn))
                using (SqliteDataReader r = cmd.ExecuteReader()) {
                    while (r.Read()) {
                        if (Regex.IsMatch(Convert.ToString(r["type"]), "char|text", RegexOptions.IgnoreCase)) translator.TextColumns.Add(Convert.ToString(r["name"]));
                    }
                }
            }
        }

        public void Dispose() { conn.Dispose(); }

        public void Begin() { if (!InTransaction) { Exec("BEGIN"); InTransaction = true; } }
        public void Commit() { if (InTransaction) { Exec("COMMIT"); InTransaction = false; } }
        public void Rollback() { if (InTransaction) { Exec("ROLLBACK"); InTransaction = false; } }

        // Runs a T-SQL batch with its parameters; each statement gives one result.
        public List<StatementResult> ExecuteBatch(string batch, Dictionary<string, object> parameters) {
            List<StatementResult> results = new List<StatementResult>();
            string fmtOnly = null;
            Match m = Regex.Match(batch, @"SET\s+FMTONLY\s+ON\s+(.*?)\s+SET\s+FMTONLY\s+OFF", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (m.Success) {
                fmtOnly = m.Groups[1].Value;
                batch = batch.Substring(0, m.Index) + "\u0001;" + batch.Substring(m.Index + m.Length);
            }
            foreach (List<Node> stmt in SqlTranslator.SplitStatements(SqlTranslator.Tokenize(batch))) {
                List<Node> solid = SqlTranslator.Solid(stmt);
                if (solid.Count == 1 && solid[0].Text == "\u0001") {
                    StatementResult meta = ExecuteOne(SqlTranslator.Solid(SqlTranslator.Tokenize(fmtOnly)), parameters);
                    if (meta.Result != null) meta.Result.Rows.Clear();
                    results.Add(meta);
                    continue;
                }
                results.Add(ExecuteOne(solid, parameters));
            }
            return results;
        }

        StatementResult ExecuteOne(List<Node> solid, Dictionary<string, object> parameters) {
            string first = solid[0].Text.ToLowerInvariant();
            string second = solid.Count > 1 && solid[1].Text != null ? solid[1].Text.ToLowerInvariant() : "";
            if ((first == "begin" && (second == "tran" || second == "transaction")) ) { Begin(); return new StatementResult(); }
            if (first == "commit") { Commit(); return new StatementResult(); }
            if (first == "rollback") { Rollback(); return new StatementResult(); }
            if (first == "set") return new StatementResult();
            if (first == "if") return ExecuteIf(solid, parameters);
            if (first == "exec" || first == "execute") return Exec(solid);
            if (first == "create" && second == "table") LoadLater = true;
            if (first == "alter" && solid.Count > 4 && solid[3].Is("add") && !solid[4].Is("column")) {
                solid.Insert(4, Node.Tok("column"));
            }
            translator.IdentitySeed = 1;
            string sql = translator.Translate(solid);
            StatementResult result = Run(sql, parameters);
            if (translator.IdentitySeed > 1) {
                Run("insert into sqlite_sequence(name,seq) values ('" + solid[2].Text.Trim('[', ']', '"') + "'," + (translator.IdentitySeed - 1) + ")", null);
            }
            if (LoadLater) { LoadTextColumns(); LoadLater = false; }
            return result;
        }

        bool LoadLater;
        static readonly string[] StatementWords = { "create", "insert", "update", "delete", "truncate", "drop", "alter", "select", "set", "exec", "begin" };

        StatementResult ExecuteIf(List<Node> solid, Dictionary<string, object> parameters) {
            int body = solid.FindIndex(1, n => StatementWords.Any(w => n.Is(w)));
            int elseAt = solid.FindIndex(body, n => n.Is("else"));
            List<Node> cond = solid.GetRange(1, body - 1);
            List<Node> then = elseAt < 0 ? solid.GetRange(body, solid.Count - body) : solid.GetRange(body, elseAt - body);
            List<Node> other = elseAt < 0 ? null : solid.GetRange(elseAt + 1, solid.Count - elseAt - 1);
            List<Node> test = SqlTranslator.Tokenize("select case when 1=1 then 1 else 0 end");
            List<Node> probe = SqlTranslator.Solid(test);
            probe.RemoveRange(3, 3);
            probe.InsertRange(3, cond);
            StatementResult r = Run(translator.Translate(probe), parameters);
            bool ok = Convert.ToInt32(r.Result.Rows[0][0]) == 1;
            if (ok) return ExecuteOne(then, parameters);
            if (other != null) return ExecuteOne(other, parameters);
            return new StatementResult();
        }

        // Procedures: only the column collations that SqlBulkCopy asks for exist here.
        StatementResult Exec(List<Node> solid) {
            string name = string.Join("", solid.Skip(1).TakeWhile(n => !n.IsString).Select(n => n.Text));
            if (name.EndsWith("sp_tablecollations_100", StringComparison.OrdinalIgnoreCase) && solid.Any(n => n.IsString)) {
                string table = solid.First(n => n.IsString).Text.Trim('\'');
                table = table.Substring(table.LastIndexOf('.') + 1).Trim('[', ']');
                StatementResult r = new StatementResult { Result = new ResultSet() };
                r.Result.Columns.Add(new ColumnInfo { Name = "colid", Kind = ColumnKind.Int });
                r.Result.Columns.Add(new ColumnInfo { Name = "name", Kind = ColumnKind.NVarChar });
                r.Result.Columns.Add(new ColumnInfo { Name = "tds_collation", Kind = ColumnKind.VarBinary });
                r.Result.Columns.Add(new ColumnInfo { Name = "collation", Kind = ColumnKind.NVarChar });
                string schema = table.StartsWith("#") ? "temp" : "main";
                using (SqliteCommand cmd = new SqliteCommand("PRAGMA " + schema + ".table_info(\"" + table + "\")", conn))
                using (SqliteDataReader rd = cmd.ExecuteReader()) {
                    while (rd.Read()) {
                        bool text = Regex.IsMatch(Convert.ToString(rd["type"]), "char|text", RegexOptions.IgnoreCase);
                        r.Result.Rows.Add(new object[] { Convert.ToInt32(rd["cid"]) + 1, Convert.ToString(rd["name"]),
                            text ? (object)Tds.Collation : null, text ? "Chinese_PRC_CI_AS" : null });
                    }
                }
                return r;
            }
            throw new SqlError(2812, "Could not find stored procedure '" + name.TrimStart('.') + "'.");
        }

        StatementResult Run(string sql, Dictionary<string, object> parameters) {
            try {
                using (SqliteCommand cmd = new SqliteCommand(sql, conn)) {
                    if (parameters != null) {
                        foreach (KeyValuePair<string, object> p in parameters) {
                            if (sql.IndexOf(p.Key, StringComparison.OrdinalIgnoreCase) >= 0) cmd.Parameters.Add(new SqliteParameter(p.Key, Bindable(p.Value)));
                        }
                    }
                    using (SqliteDataReader r = cmd.ExecuteReader()) {
                        StatementResult result = new StatementResult();
                        if (r.FieldCount > 0) {
                            result.Result = Read(r);
                            result.RowsAffected = result.Result.Rows.Count;
                        } else {
                            result.RowsAffected = r.RecordsAffected;
                        }
                        return result;
                    }
                }
            } catch (SqliteException e) {
                throw new SqlError(102, e.Message.Replace("SQLite error", "").Trim() + " (" + sql + ")");
            }
        }

        static object Bindable(object v) {
            if (v == null) return DBNull.Value;
            if (v is DateTime) return SqlTranslator.FormatDate((DateTime)v);
            if (v is bool) return (bool)v ? 1 : 0;
            if (v is Guid) return v.ToString();
            if (v is decimal) return (double)(decimal)v;
            string s = v as string;
            if (s != null) return SqlTranslator.NormalizeDate(s) ?? s;
            return v;
        }

        static ResultSet Read(SqliteDataReader r) {
            ResultSet rs = new ResultSet();
            string[] decl = new string[r.FieldCount];
            for (int i = 0; i < r.FieldCount; i++) {
                decl[i] = (r.GetDataTypeName(i) ?? "").ToLowerInvariant();
                rs.Columns.Add(new ColumnInfo { Name = r.GetName(i) });
            }
            while (r.Read()) {
                object[] row = new object[r.FieldCount];
                for (int i = 0; i < r.FieldCount; i++) {
                    object v;
                    try { v = r.GetValue(i); } catch (Exception) { v = r.GetString(i); }
                    row[i] = v is DBNull ? null : v;
                }
                rs.Rows.Add(row);
            }
            for (int i = 0; i < rs.Columns.Count; i++) {
                ColumnInfo c = rs.Columns[i];
                SetKind(c, decl[i], rs.Rows.Select(x => x[i]).Where(x => x != null).ToList());
                foreach (object[] row in rs.Rows) row[i] = ToKind(c, row[i]);
            }
            return rs;
        }

        static void SetKind(ColumnInfo c, string decl, List<object> values) {
            Match dec = Regex.Match(decl, @"(decimal|numeric)\s*\(\s*\d+\s*,\s*(\d+)\s*\)");
            if (Regex.IsMatch(decl, "^(int|integer|smallint|tinyint)$")) c.Kind = ColumnKind.Int;
            else if (decl.StartsWith("bigint")) c.Kind = ColumnKind.BigInt;
            else if (decl.StartsWith("bit") || decl.StartsWith("bool")) c.Kind = ColumnKind.Bit;
            else if (dec.Success) { c.Kind = ColumnKind.Decimal; c.Scale = int.Parse(dec.Groups[2].Value); }
            else if (decl.StartsWith("decimal") || decl.StartsWith("numeric")) { c.Kind = ColumnKind.Decimal; c.Scale = 2; }
            else if (decl.Contains("money")) { c.Kind = ColumnKind.Decimal; c.Scale = 4; }
            else if (decl.StartsWith("float") || decl.StartsWith("real") || decl.StartsWith("double")) c.Kind = ColumnKind.Float;
            else if (decl.Contains("date") || decl.Contains("time")) c.Kind = ColumnKind.DateTime;
            else if (decl.Contains("char") || decl.Contains("text") || decl.Contains("uniqueidentifier")) c.Kind = ColumnKind.NVarChar;
            else if (decl.Contains("binary") || decl.Contains("blob") || decl.Contains("image")) c.Kind = ColumnKind.VarBinary;
            else if (values.Count > 0 && values.All(v => v is long || v is int || v is bool)) {
                c.Kind = values.All(v => !(v is long) || ((long)v >= int.MinValue && (long)v <= int.MaxValue)) ? ColumnKind.Int : ColumnKind.BigInt;
            } else if (values.Count > 0 && values.All(v => v is long || v is int || v is double || v is decimal)) c.Kind = ColumnKind.Float;
            else if (values.Count > 0 && values.All(v => v is DateTime)) c.Kind = ColumnKind.DateTime;
            else if (values.Count > 0 && values.All(v => v is byte[])) c.Kind = ColumnKind.VarBinary;
            else c.Kind = ColumnKind.NVarChar;
        }

        static object ToKind(ColumnInfo c, object v) {
            if (v == null) return null;
            try {
                switch (c.Kind) {
                    case ColumnKind.Int: return System.Convert.ToInt32(v, CultureInfo.InvariantCulture);
                    case ColumnKind.BigInt: return System.Convert.ToInt64(v, CultureInfo.InvariantCulture);
                    case ColumnKind.Bit: return v is string ? ((string)v == "1" || ((string)v).ToLowerInvariant() == "true") : System.Convert.ToBoolean(v, CultureInfo.InvariantCulture);
                    case ColumnKind.Float: return System.Convert.ToDouble(v, CultureInfo.InvariantCulture);
                    case ColumnKind.Decimal: return System.Convert.ToDecimal(v, CultureInfo.InvariantCulture);
                    case ColumnKind.DateTime:
                        if (v is DateTime) return v;
                        string d = SqlTranslator.NormalizeDate(v.ToString());
                        return d == null ? null : (object)DateTime.ParseExact(d, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    case ColumnKind.VarBinary: return v as byte[] ?? System.Text.Encoding.UTF8.GetBytes(v.ToString());
                    default:
                        if (v is DateTime) return SqlTranslator.FormatDate((DateTime)v);
                        if (v is double) return ((double)v).ToString("R", CultureInfo.InvariantCulture);
                        if (v is byte[]) return System.Text.Encoding.UTF8.GetString((byte[])v);
                        return System.Convert.ToString(v, CultureInfo.InvariantCulture);
                }
            } catch (FormatException) {
                return null;
            } catch (InvalidCastException) {
                return null;
            } catch (OverflowException) {
                return null;
            }
        }

        // Rows of a bulk load go into the table as ordinary inserts.
        public int BulkInsert(string table, List<string> columns, List<object[]> rows) {
            string sql = "insert into \"" + table + "\" (" + string.Join(",", columns.Select(c => "\"" + c + "\"")) + ") values (" +
                string.Join(",", columns.Select((c, i) => "@p" + i)) + ")";
            bool own = !InTransaction;
            if (own) Begin();
            try {
                foreach (object[] row in rows) {
                    using (SqliteCommand cmd = new SqliteCommand(sql, conn)) {
                        for (int i = 0; i < columns.Count; i++) cmd.Parameters.Add(new SqliteParameter("@p" + i, Bindable(row[i])));
                        cmd.ExecuteNonQuery();
                    }
                }
                if (own) Commit();
            } catch (SqliteException e) {
                if (own) Rollback();
                throw new SqlError(4815, e.Message);
            }
            return rows.Count;
        }
    }
}
