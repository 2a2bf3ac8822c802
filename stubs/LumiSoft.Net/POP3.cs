// Stand-in for LumiSoft.Net's POP3 client: the members the mail inbox page calls, a real POP3 session over a socket.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace LumiSoft.Net.POP3.Client {
    public class POP3_Client : IDisposable {
        TcpClient client;
        Stream stream;
        POP3_ClientMessageCollection messages;

        public class LoginAsyncOP {
            public LoginAsyncOP(string user, string password) { User = user; Password = password; }
            public string User { get; private set; }
            public string Password { get; private set; }
        }

        public void Connect(string host, int port, bool ssl) {
            client = new TcpClient(host, port);
            stream = client.GetStream();
            if (ssl) {
                System.Net.Security.SslStream s = new System.Net.Security.SslStream(stream);
                s.AuthenticateAsClient(host);
                stream = s;
            }
            Expect(ReadLine());
        }

        // Logs in with USER/PASS; true when the server accepted the account.
        public bool LoginAsync(LoginAsyncOP op) {
            if (!Command("USER " + op.User).StartsWith("+OK")) return false;
            if (!Command("PASS " + op.Password).StartsWith("+OK")) return false;
            messages = new POP3_ClientMessageCollection();
            List<string> list = ReadMultiline(Command("LIST"));
            foreach (string line in list) {
                string[] p = line.Split(' ');
                messages.Add(new POP3_ClientMessage(this, int.Parse(p[0]), long.Parse(p[1])));
            }
            return true;
        }

        public POP3_ClientMessageCollection Messages { get { return messages; } }

        internal byte[] Fetch(string command) {
            List<string> lines = ReadMultiline(Command(command));
            return Encoding.GetEncoding("ISO-8859-1").GetBytes(string.Join("\r\n", lines) + "\r\n");
        }

        string Command(string line) {
            byte[] b = Encoding.GetEncoding("ISO-8859-1").GetBytes(line + "\r\n");
            stream.Write(b, 0, b.Length);
            stream.Flush();
            return ReadLine();
        }

        static void Expect(string reply) {
            if (!reply.StartsWith("+OK")) throw new IOException("POP3: " + reply);
        }

        List<string> ReadMultiline(string first) {
            Expect(first);
            List<string> lines = new List<string>();
            string line;
            while ((line = ReadLine()) != ".") lines.Add(line.StartsWith("..") ? line.Substring(1) : line);
            return lines;
        }

        string ReadLine() {
            MemoryStream ms = new MemoryStream();
            int b;
            while ((b = stream.ReadByte()) >= 0) {
                if (b == '\n') break;
                if (b != '\r') ms.WriteByte((byte)b);
            }
            if (b < 0 && ms.Length == 0) throw new IOException("POP3: connection closed");
            return Encoding.GetEncoding("ISO-8859-1").GetString(ms.ToArray());
        }

        public void Dispose() {
            try {
                if (stream != null) Command("QUIT");
            } catch (IOException) {
            }
            if (client != null) client.Close();
        }
    }

    public class POP3_ClientMessage {
        readonly POP3_Client owner;
        internal POP3_ClientMessage(POP3_Client owner, int number, long size) { this.owner = owner; SequenceNumber = number; Size = size; }
        public int SequenceNumber { get; private set; }
        public long Size { get; private set; }
        public byte[] MessageToByte() { return owner.Fetch("RETR " + SequenceNumber); }
        public byte[] HeaderToByte() { return owner.Fetch("TOP " + SequenceNumber + " 0"); }
    }

    public class POP3_ClientMessageCollection : IEnumerable<POP3_ClientMessage> {
        readonly List<POP3_ClientMessage> list = new List<POP3_ClientMessage>();
        internal void Add(POP3_ClientMessage m) { list.Add(m); }
        public int Count { get { return list.Count; } }
        public IEnumerator<POP3_ClientMessage> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }
}
