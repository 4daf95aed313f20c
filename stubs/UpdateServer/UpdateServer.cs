// ========================================================================================================================
// Stand-in for the update server that MainForm's "Check for Update" asks for wdt_update_info.xml.
// The program's request goes through http_proxy=http://127.0.0.1:PORT, so this server is that proxy: it answers
// a GET whose path is /update/wdt_update_info.xml (the request line carries the absolute URL) with the XML file,
// read afresh at each request, and anything else with 404.
// Usage: mono UpdateServer.exe PORT [XMLFILE]   (default XMLFILE: wdt_update_info.xml beside the exe)
// Mono's HttpListener rejects a proxy request whose host is not its own, so this reads HTTP from a TcpListener.
// ========================================================================================================================
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;

namespace UpdateServerStub
{
    /// <summary>
    /// Serves the update information file on 127.0.0.1:port from a background thread.
    /// </summary>
    public class UpdateServer
    {
        private const string UPDATE_INFO_PATH = "/update/wdt_update_info.xml";
        private TcpListener listener;
        private string xmlPath;

        public UpdateServer(int port, string xmlPath)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            this.xmlPath = xmlPath;
        }

        public void Start()
        {
            listener.Start();
            Thread thread = new Thread(acceptClients);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void acceptClients()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return; // Stop() closed the listener
                }
                catch (ObjectDisposedException)
                {
                    return;
                }

                try
                {
                    answerRequest(client.GetStream());
                }
                catch (IOException)
                {
                    // The client went away, or the XML file could not be read; the connection just closes.
                }
                client.Close();
            }
        }

        private void answerRequest(NetworkStream stream)
        {
            StreamReader reader = new StreamReader(stream, Encoding.ASCII);
            string requestLine = reader.ReadLine();
            // Headers end with an empty line; a GET has no body.
            string line;
            do
            {
                line = reader.ReadLine();
            } while (!string.IsNullOrEmpty(line));

            string[] parts = (requestLine ?? "").Split(' ');
            string path = "";
            if (parts.Length >= 2)
            {
                // The target is absolute ("http://host/path") through a proxy, or just "/path" when asked directly.
                path = new Uri(new Uri("http://localhost"), parts[1]).AbsolutePath;
            }

            if (parts[0] == "GET" && path == UPDATE_INFO_PATH)
            {
                writeResponse(stream, "200 OK", "text/xml", File.ReadAllBytes(xmlPath));
            }
            else
            {
                writeResponse(stream, "404 Not Found", "text/plain", Encoding.ASCII.GetBytes("Not Found\n"));
            }
        }

        private void writeResponse(NetworkStream stream, string status, string contentType, byte[] body)
        {
            string header = "HTTP/1.1 " + status + "\r\n" +
                            "Content-Type: " + contentType + "\r\n" +
                            "Content-Length: " + body.Length + "\r\n" +
                            "Connection: close\r\n\r\n";
            byte[] headerBytes = Encoding.ASCII.GetBytes(header);
            stream.Write(headerBytes, 0, headerBytes.Length);
            stream.Write(body, 0, body.Length);
        }
    }

    class Program
    {
        static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            string xmlPath = args.Length > 1 ? args[1]
                : Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "wdt_update_info.xml");

            UpdateServer server = new UpdateServer(port, xmlPath);
            server.Start();
            Console.WriteLine("UpdateServer listening on 127.0.0.1:" + port + ", serving " + xmlPath);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
