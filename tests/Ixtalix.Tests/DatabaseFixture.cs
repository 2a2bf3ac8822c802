using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Ixtalix.Tests {
    // Starts the SQL Server stand-in on a fresh copy of the seeded database, once per run.
    public class DatabaseFixture : IDisposable {
        public const int Port = 14331;
        readonly Process server;

        public DatabaseFixture() {
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
            string dir = Path.Combine(Path.GetTempPath(), "ixtalix-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            ProcessStartInfo psi = new ProcessStartInfo("mono", string.Format("\"{0}\" --port {1} --db \"{2}\"",
                Path.Combine(root, "stubs/SqlServer/bin/Debug/net48/SqlServer.exe"), Port, Path.Combine(dir, "test.db")));
            psi.UseShellExecute = false;
            server = Process.Start(psi);
            for (int i = 0; i < 300; i++) {
                try {
                    using (TcpClient c = new TcpClient("127.0.0.1", Port)) return;
                } catch (SocketException) {
                    Thread.Sleep(100);
                }
            }
            throw new InvalidOperationException("SQL Server stand-in did not start");
        }

        public void Dispose() {
            if (!server.HasExited) server.Kill();
        }
    }

    [CollectionDefinition("db")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture> { }
}
