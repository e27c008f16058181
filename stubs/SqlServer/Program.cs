// A stand-in for SQL Server, used for running and testing here. It listens for TDS on
// 127.0.0.1 and keeps each database in a SQLite file under the data folder, created on first
// use from <scripts>/<DatabaseName>.sql.
// Usage: SqlServer [--port 1433] [--db src/db] [--data stubs/SqlServer/data]
using System.Net;
using System.Net.Sockets;

namespace SqlStandIn;

static class Program
{
    static int Main(string[] args)
    {
        int port = 1433;
        string root = RepoRoot();
        string scripts = Path.Combine(root, "src", "db");
        string data = Path.Combine(root, "stubs", "SqlServer", "data");
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--port": port = int.Parse(args[i + 1]); break;
                case "--db": scripts = Path.GetFullPath(args[i + 1]); break;
                case "--data": data = Path.GetFullPath(args[i + 1]); break;
                default: Console.Error.WriteLine($"unknown option {args[i]}"); return 2;
            }
        }
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"listening on 127.0.0.1:{port} (scripts {scripts}, data {data})");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            new Thread(() => new TdsSession(client, scripts, data).Run()) { IsBackground = true }.Start();
        }
    }

    /// <summary>The folder holding src/db, searched upwards from the current folder and from
    /// this program's folder.</summary>
    static string RepoRoot()
    {
        foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                if (Directory.Exists(Path.Combine(d.FullName, "src", "db"))) return d.FullName;
        return Directory.GetCurrentDirectory();
    }
}
