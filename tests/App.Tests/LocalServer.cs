/*
 * Runs a loopback HttpListener on a port found free by briefly binding a TcpListener, and serves
 * requests on one background thread. Each request goes to the caller's handler, which can write a
 * body with Reply, and then the response is closed. Dispose closes the listener, which makes
 * GetContext throw; the empty catch swallows that to end the loop.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// Answers each request on 127.0.0.1 with the handler until disposed.
/// </summary>
internal sealed class LocalServer : IDisposable
{
    private readonly HttpListener listener = new HttpListener();

    public readonly string Url = "http://127.0.0.1:" + FreePort() + "/";

    public LocalServer(Action<HttpListenerContext> handler)
    {
        listener.Prefixes.Add(Url);
        listener.Start();
        new Thread(() =>
        {
            try
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    handler(context);
                    // Closing here sends whatever the handler wrote, so handlers need not close
                    // the response themselves.
                    context.Response.Close();
                }
            }
            catch (Exception)
            {
            }
        }) { IsBackground = true }.Start();
    }

    public static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        // Binding to port 0 lets the system pick an unused port; it is released right away so
        // HttpListener can take it.
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    public static void Reply(HttpListenerContext context, byte[] body)
    {
        context.Response.OutputStream.Write(body, 0, body.Length);
    }

    public void Dispose()
    {
        listener.Close();
    }
}
