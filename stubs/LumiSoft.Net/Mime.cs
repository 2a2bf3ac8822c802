// Stand-in for LumiSoft.Net's MIME and mail message parsing: headers (with encoded words), addresses,
// the HTML body and the attachments of a message, as the mail inbox page reads them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace LumiSoft.Net.MIME {
    public class MIME_h_ContentType {
        internal MIME_h_ContentType(string value) {
            Value = value ?? "text/plain";
            int semi = Value.IndexOf(';');
            string t = (semi < 0 ? Value : Value.Substring(0, semi)).Trim().ToLowerInvariant();
            int slash = t.IndexOf('/');
            Type = slash < 0 ? t : t.Substring(0, slash);
            SubType = slash < 0 ? "" : t.Substring(slash + 1);
        }
        internal string Value { get; private set; }
        public string Type { get; private set; }
        public string SubType { get; private set; }
        public string TypeWithSubtype { get { return Type + "/" + SubType; } }
        public string Param_Name { get { return MIME_Entity.Param(Value, "name"); } }
        public string Param_Boundary { get { return MIME_Entity.Param(Value, "boundary"); } }
        public string Param_Charset { get { return MIME_Entity.Param(Value, "charset"); } }
    }

    public class MIME_h_ContentDisposition {
        readonly string value;
        readonly MIME_Entity entity;
        internal MIME_h_ContentDisposition(string value, MIME_Entity entity) { this.value = value ?? ""; this.entity = entity; }
        public string DispositionType { get { int semi = value.IndexOf(';'); return (semi < 0 ? value : value.Substring(0, semi)).Trim().ToLowerInvariant(); } }
        public string Param_FileName { get { return MIME_Entity.Param(value, "filename") ?? entity.ContentType.Param_Name; } }
        public long Param_Size {
            get {
                long size;
                string s = MIME_Entity.Param(value, "size");
                return s != null && long.TryParse(s, out size) ? size : ((MIME_b_SinglepartBase)entity.Body).Data.LongLength;
            }
        }
    }

    public abstract class MIME_b { }

    public class MIME_b_SinglepartBase : MIME_b {
        internal MIME_b_SinglepartBase(byte[] data) { Data = data; }
        public byte[] Data { get; private set; }
    }

    public class MIME_b_Multipart : MIME_b {
        internal MIME_b_Multipart(List<MIME_Entity> parts) { BodyParts = parts; }
        public List<MIME_Entity> BodyParts { get; private set; }
    }

    public class MIME_Entity {
        static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");
        internal readonly List<KeyValuePair<string, string>> Headers = new List<KeyValuePair<string, string>>();

        public MIME_h_ContentType ContentType { get { return new MIME_h_ContentType(Header("Content-Type")); } }
        public MIME_h_ContentDisposition ContentDisposition { get { string v = Header("Content-Disposition"); return v == null && ContentType.Param_Name == null ? null : new MIME_h_ContentDisposition(v, this); } }
        public MIME_b Body { get; private set; }

        internal string Header(string name) {
            foreach (KeyValuePair<string, string> h in Headers) if (string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase)) return h.Value;
            return null;
        }

        internal static string Param(string header, string name) {
            if (header == null) return null;
            Match m = Regex.Match(header, @";\s*" + name + @"\*?=\s*(""([^""]*)""|([^;\s]+))", RegexOptions.IgnoreCase);
            if (!m.Success) return null;
            string v = m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value;
            return DecodeWords(v);
        }

        // RFC 2047 encoded words: =?charset?B|Q?text?=
        internal static string DecodeWords(string text) {
            if (text == null) return null;
            text = Regex.Replace(text, @"\?=\s+=\?", "?==?");
            return Regex.Replace(text, @"=\?([^?]+)\?([BbQq])\?([^?]*)\?=", m => {
                Encoding enc = Charset(m.Groups[1].Value);
                byte[] bytes = m.Groups[2].Value.ToUpperInvariant() == "B"
                    ? Convert.FromBase64String(m.Groups[3].Value)
                    : QuotedPrintable(m.Groups[3].Value.Replace('_', ' '));
                return enc.GetString(bytes);
            });
        }

        internal static Encoding Charset(string name) {
            try {
                return string.IsNullOrEmpty(name) ? Encoding.UTF8 : Encoding.GetEncoding(name.Trim('"'));
            } catch (ArgumentException) {
                return Encoding.UTF8;
            }
        }

        internal static byte[] QuotedPrintable(string text) {
            MemoryStream ms = new MemoryStream();
            for (int i = 0; i < text.Length; i++) {
                if (text[i] == '=' && i + 2 < text.Length && Uri.IsHexDigit(text[i + 1]) && Uri.IsHexDigit(text[i + 2])) {
                    ms.WriteByte(Convert.ToByte(text.Substring(i + 1, 2), 16));
                    i += 2;
                } else if (text[i] == '=' && i + 1 < text.Length && (text[i + 1] == '\r' || text[i + 1] == '\n')) {
                    i += text[i + 1] == '\r' && i + 2 < text.Length && text[i + 2] == '\n' ? 2 : 1;
                } else {
                    ms.WriteByte((byte)text[i]);
                }
            }
            return ms.ToArray();
        }

        internal static MIME_Entity Parse(string raw) {
            MIME_Entity e = new MIME_Entity();
            int split = raw.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            string head = split < 0 ? raw : raw.Substring(0, split);
            string body = split < 0 ? "" : raw.Substring(split + 4);
            foreach (string line in Regex.Split(head.Replace("\r\n\t", " ").Replace("\r\n ", " "), "\r\n")) {
                int colon = line.IndexOf(':');
                if (colon > 0) e.Headers.Add(new KeyValuePair<string, string>(line.Substring(0, colon).Trim(), line.Substring(colon + 1).Trim()));
            }
            MIME_h_ContentType type = e.ContentType;
            if (type.Type == "multipart" && type.Param_Boundary != null) {
                List<MIME_Entity> parts = new List<MIME_Entity>();
                string boundary = "--" + type.Param_Boundary;
                string[] chunks = body.Split(new[] { boundary }, StringSplitOptions.None);
                for (int i = 1; i < chunks.Length; i++) {
                    if (chunks[i].StartsWith("--")) break;
                    string chunk = chunks[i];
                    if (chunk.StartsWith("\r\n")) chunk = chunk.Substring(2);
                    if (chunk.EndsWith("\r\n")) chunk = chunk.Substring(0, chunk.Length - 2);
                    parts.Add(Parse(chunk));
                }
                e.Body = new MIME_b_Multipart(parts);
            } else {
                string encoding = (e.Header("Content-Transfer-Encoding") ?? "").Trim().ToLowerInvariant();
                byte[] data = encoding == "base64" ? Convert.FromBase64String(Regex.Replace(body, @"\s", ""))
                    : encoding == "quoted-printable" ? QuotedPrintable(body)
                    : Latin1.GetBytes(body);
                e.Body = new MIME_b_SinglepartBase(data);
            }
            return e;
        }

        internal IEnumerable<MIME_Entity> Leaves() {
            MIME_b_Multipart multi = Body as MIME_b_Multipart;
            if (multi == null) return new[] { this };
            return multi.BodyParts.SelectMany(p => p.Leaves());
        }
    }
}

namespace LumiSoft.Net.Mail {
    using LumiSoft.Net.MIME;

    public class Mail_t_Address {
        internal Mail_t_Address(string displayName, string address) { DisplayName = displayName; Address = address; }
        public string DisplayName { get; private set; }
        public string Address { get; private set; }
        public override string ToString() { return string.IsNullOrEmpty(DisplayName) ? Address : "\"" + DisplayName + "\" <" + Address + ">"; }
    }

    public class Mail_t_AddressList : IEnumerable<Mail_t_Address> {
        readonly List<Mail_t_Address> list = new List<Mail_t_Address>();
        internal Mail_t_AddressList(string header) {
            if (string.IsNullOrEmpty(header)) return;
            foreach (Match m in Regex.Matches(header, @"(?:""?([^""<,]*?)""?\s*<([^>]+)>|([^,\s<>]+@[^,\s<>]+))")) {
                if (m.Groups[2].Success) list.Add(new Mail_t_Address(MIME_Entity.DecodeWords(m.Groups[1].Value.Trim()), m.Groups[2].Value.Trim()));
                else list.Add(new Mail_t_Address(null, m.Groups[3].Value.Trim()));
            }
        }
        public int Count { get { return list.Count; } }
        public IEnumerator<Mail_t_Address> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
        public override string ToString() { return string.Join(", ", list.Select(a => a.ToString())); }
    }

    public class Mail_Message : MIME_Entity {
        public static Mail_Message ParseFromByte(byte[] data) {
            MIME_Entity e = Parse(Encoding.GetEncoding("ISO-8859-1").GetString(data));
            Mail_Message m = new Mail_Message();
            m.Headers.AddRange(e.Headers);
            m.parsed = e;
            return m;
        }

        MIME_Entity parsed;

        public DateTime Date {
            get {
                string v = Header("Date");
                if (v == null) return DateTime.MinValue;
                v = Regex.Replace(v, @"\s*\([^)]*\)\s*$", "");
                DateTimeOffset d;
                string[] formats = { "ddd, d MMM yyyy HH:mm:ss zzz", "d MMM yyyy HH:mm:ss zzz", "ddd, d MMM yyyy HH:mm zzz", "ddd, dd MMM yyyy HH:mm:ss zzz" };
                string norm = Regex.Replace(v, @"([+-]\d\d)(\d\d)$", "$1:$2");
                return DateTimeOffset.TryParseExact(norm, formats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d)
                    || DateTimeOffset.TryParse(norm, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d)
                    ? d.LocalDateTime : DateTime.MinValue;
            }
        }
        public Mail_t_AddressList From { get { return new Mail_t_AddressList(Header("From")); } }
        public Mail_t_AddressList To { get { return new Mail_t_AddressList(Header("To")); } }
        public Mail_t_AddressList Cc { get { return new Mail_t_AddressList(Header("Cc")); } }
        public string Subject { get { return DecodeWords(Header("Subject")); } }

        IEnumerable<MIME_Entity> Texts(string subType) {
            return parsed.Leaves().Where(p => p.ContentType.Type == "text" && p.ContentType.SubType == subType
                && (p.ContentDisposition == null || p.ContentDisposition.DispositionType != "attachment"));
        }

        public string BodyHtmlText {
            get {
                MIME_Entity html = Texts("html").FirstOrDefault();
                return html == null ? null : Charset(html.ContentType.Param_Charset).GetString(((MIME_b_SinglepartBase)html.Body).Data).TrimStart((char)0xFEFF);
            }
        }

        public string BodyText {
            get {
                MIME_Entity text = Texts("plain").FirstOrDefault();
                return text == null ? null : Charset(text.ContentType.Param_Charset).GetString(((MIME_b_SinglepartBase)text.Body).Data).TrimStart((char)0xFEFF);
            }
        }

        public MIME_Entity[] Attachments {
            get {
                return parsed.Leaves().Where(p => p.ContentDisposition != null && (p.ContentDisposition.DispositionType == "attachment"
                    || p.ContentDisposition.Param_FileName != null)).ToArray();
            }
        }
    }
}
