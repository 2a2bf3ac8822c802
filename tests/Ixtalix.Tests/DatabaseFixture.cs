using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Ixtalix.Tests {
    // Starts the SQL Server stand-in on a fresh copy of the seeded database, and on first use the
    // web host (fastcgi-mono-server4 behind nginx) on a web root whose web.config points at it,
    // with the mail server stand-in on the seeded mail ports (SMTP 2525, POP3 1110); once per run.
    public class DatabaseFixture : IDisposable {
        /// <summary>
        /// Fixed loopback ports shared by every test in the "db" collection.
        /// </summary>
        public const int Port = 14331, FastCgiPort = 9031, WebPort = 8031, SmtpPort = 2525, Pop3Port = 1110;
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
        /// <summary>
        /// A new temp folder per fixture, so each run starts from a fresh database file, web root
        /// and mail folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "ixtalix-test-" + Guid.NewGuid().ToString("N"));
        readonly Process server;
        Process fastcgi, mail;
        bool siteStarted;

        public DatabaseFixture() {
            Directory.CreateDirectory(dir);
            server = Start("mono", string.Format("\"{0}\" --port {1} --db \"{2}\"",
                Path.Combine(Root, "stubs/SqlServer/bin/Debug/net48/SqlServer.exe"), Port, Path.Combine(dir, "test.db")));
            WaitForPort(Port);
        }

        // The web root of the test site, and the mail server's folder (one folder per address).
        public string WebRoot { get { return Path.Combine(dir, "web"); } }
        public string MailDir { get { return Path.Combine(dir, "mail"); } }

        public string SiteUrl {
            get {
                // The lock lets concurrent first callers start the site once. If StartSite throws,
                // siteStarted stays false and the next caller tries again.
                lock (this) {
                    if (!siteStarted) StartSite();
                    siteStarted = true;
                }
                return "http://127.0.0.1:" + WebPort;
            }
        }

        void StartSite() {
            string web = Path.Combine(dir, "web");
            Directory.CreateDirectory(Path.Combine(web, "UploadFile"));
            string source = Path.Combine(Root, "004_IxtalixWebView");
            foreach (string name in new[] { "bin", "View", "FileUpload.ashx", "Global.asax" }) {
                // The site's files are linked, not copied, so it runs the built pages and binaries
                // in place. Each ln is awaited so the links exist before the host starts.
                Process.Start("ln", string.Format("-s \"{0}\" \"{1}\"", Path.Combine(source, name), Path.Combine(web, name))).WaitForExit();
            }
            // Only web.config is copied, with its server address rewritten so the site uses this
            // run's database port.
            File.WriteAllText(Path.Combine(web, "web.config"), File.ReadAllText(Path.Combine(source, "web.config")).Replace("127.0.0.1,14330", "127.0.0.1," + Port));
            string conf = File.ReadAllText(Path.Combine(Root, "host/nginx.conf")).Replace("@RUN@", dir).Replace("@WEBROOT@", web)
                .Replace("@WEB_PORT@", WebPort.ToString()).Replace("@FCGI_PORT@", FastCgiPort.ToString());
            File.WriteAllText(Path.Combine(dir, "nginx.conf"), conf);
            mail = Start("mono", string.Format("\"{0}\" --smtp {1} --pop3 {2} --dir \"{3}\"",
                Path.Combine(Root, "stubs/MailServer/bin/Debug/net48/MailServer.exe"), SmtpPort, Pop3Port, MailDir));
            WaitForPort(SmtpPort);
            fastcgi = Start("fastcgi-mono-server4", string.Format("/applications=/:\"{0}\" /socket=tcp:127.0.0.1:{1}", web, FastCgiPort));
            // Awaited as a command. nginx is later stopped through the same config with "-s stop",
            // not by killing this process.
            Start("nginx", "-c \"" + Path.Combine(dir, "nginx.conf") + "\"").WaitForExit();
            WaitForPort(FastCgiPort);
            // Up to 600 tries 200 ms apart, about two minutes. WebException covers both refused
            // connections and error responses while the application starts.
            for (int i = 0; i < 600; i++) {
                try {
                    using (WebClient c = new WebClient()) c.DownloadString("http://127.0.0.1:" + WebPort + "/View/Login.aspx");
                    return;
                } catch (WebException) {
                    Thread.Sleep(200);
                }
            }
            throw new InvalidOperationException("web host did not start");
        }

        static Process Start(string file, string args) {
            ProcessStartInfo psi = new ProcessStartInfo(file, args);
            psi.UseShellExecute = false;
            // Set for every child process, so paths that differ in case or separator still resolve
            // under Mono.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(psi);
        }

        static void WaitForPort(int port) {
            // Up to 300 tries 100 ms apart, about 30 seconds.
            for (int i = 0; i < 300; i++) {
                try {
                    using (TcpClient c = new TcpClient("127.0.0.1", port)) return;
                } catch (SocketException) {
                    Thread.Sleep(100);
                }
            }
            throw new InvalidOperationException("nothing listens on " + port);
        }

        public void Dispose() {
            // The web and mail processes exist only if SiteUrl was read.
            if (siteStarted) {
                Start("nginx", "-c \"" + Path.Combine(dir, "nginx.conf") + "\" -s stop").WaitForExit();
                if (!fastcgi.HasExited) fastcgi.Kill();
                if (!mail.HasExited) mail.Kill();
            }
            if (!server.HasExited) server.Kill();
        }
    }

    [CollectionDefinition("db")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture> { }
}
