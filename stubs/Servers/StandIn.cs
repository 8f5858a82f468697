// Stand-in base for the game's servers (not rebuilt here): a small HTTP server bound to
// 127.0.0.1 only. It reads each request's form, hands it to Answer and writes the answer back; an
// answer that throws is a 400 with the message.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Servers
{
    public abstract class StandIn : IDisposable
    {
        readonly HttpListener listener = new HttpListener();

        public int Port { get; }

        /// <summary>Listens on 127.0.0.1 at the port, or at a free one when the port is 0.</summary>
        protected StandIn(int port)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Task.Run(Serve);
        }

        protected abstract string Answer(string path, Dictionary<string, string> form);

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch (Exception) { return; }
                var form = new Dictionary<string, string>();
                foreach (string pair in new StreamReader(ctx.Request.InputStream).ReadToEnd().Split('&', StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] kv = pair.Split('=', 2);
                    form[Uri.UnescapeDataString(kv[0])] = kv.Length > 1 ? Uri.UnescapeDataString(kv[1].Replace('+', ' ')) : "";
                }
                string text;
                try { text = Answer(ctx.Request.Url.AbsolutePath, form); }
                catch (Exception e) { ctx.Response.StatusCode = 400; text = e.Message; }
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        public void Dispose() { listener.Close(); }
    }
}
