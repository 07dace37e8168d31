// Console entry for the local stand-ins of the fuel-sites API and Google's geocoding API
// (see StubServer): serves both on http://127.0.0.1:<port>/ until stdin ends or Ctrl+C.
// Port: first argument, else DRAVITO_SERVERS_PORT, else a free port.
using System;
using System.Threading;

namespace draviTo.Stubs.Servers
{
    internal static class Program
    {
        public static int Main(string[] args)
        {
            string text = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("DRAVITO_SERVERS_PORT");
            int port = 0;
            if (!string.IsNullOrWhiteSpace(text) && (!int.TryParse(text.Trim(), out port) || port < 0 || port > 65535))
            {
                Console.Error.WriteLine("usage: Servers [port]   (or set DRAVITO_SERVERS_PORT; 0 or none = a free port)");
                return 2;
            }

            using var stop = new ManualResetEventSlim();
            using var server = StubServer.Start(port);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            var stdin = new Thread(() =>
            {
                try { while (Console.In.ReadLine() != null) { } } catch (Exception) { }
                stop.Set();
            }) { IsBackground = true, Name = "stdin" };
            stdin.Start();

            Console.WriteLine("listening on " + server.Root);
            Console.Out.Flush();
            stop.Wait();
            return 0;
        }
    }
}
