// SQL Server stand-in: a small server that answers Microsoft SQL Server's TDS protocol on 127.0.0.1 and hands every
// statement to PostgreSQL (see the README at the root). Settings come from settings.conf beside it; environment variables of
// the same names win.
using System.Net;
using System.Net.Sockets;

namespace SqlServerStandIn;

static class Program
{
    public static int PgPort;
    public static bool Trace;

    static void Main()
    {
        var settings = new Dictionary<string, string>();
        var file = Path.Combine(AppContext.BaseDirectory, "settings.conf");
        if (File.Exists(file))
            foreach (var line in File.ReadAllLines(file))
                if (!line.StartsWith('#') && line.IndexOf('=') is > 0 and var eq)
                    settings[line[..eq].Trim()] = line[(eq + 1)..].Trim();
        string Setting(string name, string fallback) =>
            Environment.GetEnvironmentVariable(name) ?? settings.GetValueOrDefault(name) ?? fallback;
        int port = int.Parse(Setting("SQLSERVER_PORT", "1433"));
        PgPort = int.Parse(Setting("SQLSERVER_PG_PORT", "15433"));
        Trace = Setting("SQLSERVER_TRACE", "0") == "1";
        AppContext.SetSwitch("Npgsql.EnableSqlRewriting", false);

        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in on 127.0.0.1:{port}, PostgreSQL on 127.0.0.1:{PgPort}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
        }
    }
}
