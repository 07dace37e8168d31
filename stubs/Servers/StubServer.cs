// Listener and dispatch for the local stand-ins of the two outside servers, both on one
// 127.0.0.1 port: the fuel-sites API (FuelSitesServer) and Google's geocoding API (GeocoderServer).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace draviTo.Stubs.Servers
{
    /// <summary>An HTTP answer: status, content type and body.</summary>
    internal sealed class Reply
    {
        public int Status;
        public string ContentType;
        public byte[] Body;

        public static Reply Json(int status, object value) => new Reply
        {
            Status = status, ContentType = "application/json; charset=utf-8",
            Body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value)),
        };

        public static Reply Text(int status, string text) => new Reply
        {
            Status = status, ContentType = "text/plain; charset=utf-8", Body = Encoding.UTF8.GetBytes(text + "\n"),
        };
    }

    /// <summary>Serves both stand-ins on http://127.0.0.1:port/ until disposed.</summary>
    public sealed class StubServer : IDisposable
    {
        private readonly HttpListener mListener;
        private readonly FuelSitesServer mFuelSites;
        private readonly GeocoderServer mGeocoder;
        private Task mLoop;

        public int Port { get; }

        /// <summary>"http://127.0.0.1:port", no trailing slash.</summary>
        public string Root => "http://127.0.0.1:" + Port;

        /// <summary>The data files: Data beside this assembly.</summary>
        public static string DataDirectory =>
            Path.Combine(Path.GetDirectoryName(typeof(StubServer).Assembly.Location) ?? AppContext.BaseDirectory, "Data");

        private StubServer(HttpListener listener, int port)
        {
            mListener = listener;
            Port = port;
            mFuelSites = new FuelSitesServer(DataDirectory);
            mGeocoder = new GeocoderServer(DataDirectory);
        }

        /// <summary>Loads the data and starts listening; port 0 picks a free port.</summary>
        public static StubServer Start(int port)
        {
            if (port < 0 || port > 65535) throw new ArgumentOutOfRangeException(nameof(port));
            for (int attempt = 0; ; attempt++)
            {
                int chosen = port != 0 ? port : FreePort();
                var listener = new HttpListener();
                listener.Prefixes.Add("http://127.0.0.1:" + chosen + "/");
                StubServer server;
                try
                {
                    server = new StubServer(listener, chosen);
                    listener.Start();
                }
                catch (HttpListenerException) when (port == 0 && attempt < 20)
                {
                    listener.Close(); // the free port was taken in between: try another
                    continue;
                }
                server.mLoop = Task.Run(server.AcceptLoop);
                return server;
            }
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private async Task AcceptLoop()
        {
            while (mListener.IsListening)
            {
                HttpListenerContext context;
                try { context = await mListener.GetContextAsync().ConfigureAwait(false); }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return; // stopped
                }
                _ = Task.Run(() => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            try
            {
                string raw = request.RawUrl ?? "/";
                int mark = raw.IndexOf('?');
                string path = mark < 0 ? raw : raw.Substring(0, mark);
                string query = mark < 0 ? "" : raw.Substring(mark + 1);
                // Icon URLs point back at the host the client used.
                string host = string.IsNullOrEmpty(request.UserHostName) ? "127.0.0.1:" + Port : request.UserHostName;
                string body = "";
                if (request.HasEntityBody)
                {
                    using var reader = new StreamReader(request.InputStream, Encoding.UTF8);
                    body = reader.ReadToEnd();
                }
                Send(response, mFuelSites.Handle(request.HttpMethod, path, body, host)
                               ?? mGeocoder.Handle(request.HttpMethod, path, query)
                               ?? Reply.Text(404, "no such path: " + path));
            }
            catch (Exception e)
            {
                try { Send(response, Reply.Text(500, e.GetType().Name + ": " + e.Message)); } catch (Exception) { }
            }
            finally
            {
                try { response.Close(); } catch (Exception) { }
            }
        }

        private static void Send(HttpListenerResponse response, Reply reply)
        {
            response.StatusCode = reply.Status;
            response.ContentType = reply.ContentType;
            response.ContentLength64 = reply.Body.Length;
            response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
        }

        /// <summary>Stops listening; answers already under way finish on their own.</summary>
        public void Dispose()
        {
            try { mListener.Stop(); } catch (ObjectDisposedException) { }
            mListener.Close();
            try { mLoop?.Wait(TimeSpan.FromSeconds(5)); } catch (AggregateException) { }
        }
    }
}
