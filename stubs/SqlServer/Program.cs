// Stand-in for Microsoft SQL Server (not the real product): starts the TDS listener.
// dotnet run --project stubs/SqlServer -- [port] [script.sql ...]
using System;
using System.Linq;
using System.Threading;

namespace SqlServer
{
    /// <summary>
    /// Starts the SQL Server stand-in on 127.0.0.1 (port 1433 by default), runs the scripts, serves until stopped
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Entry point: [port] [script.sql ...]
        /// </summary>
        public static void Main(string[] args)
        {
            int port;
            bool hasPort = int.TryParse(args.FirstOrDefault(), out port);
            if (!hasPort) port = 1433;
            tdsServer server = new tdsServer(port, args.Skip(hasPort ? 1 : 0).ToArray());
            server.start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + server.port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
