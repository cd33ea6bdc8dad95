// Replacement for the network clock that SignPanelManager reads (no outside network here): answers
// any HTTP GET, whatever its address (it is reached as an http_proxy), with "0=" followed by the
// current Unix time in milliseconds.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public static class TimeServer
{
    /// <summary>Listens on 127.0.0.1:port (0 picks a free port); stop it with Stop().</summary>
    public static TcpListener Start(int port)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Task.Run(async () =>
        {
            while (true)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Answer(client));
            }
        });
        return listener;
    }

    static void Answer(TcpClient client)
    {
        using (client)
        using (var stream = client.GetStream())
        {
            var reader = new StreamReader(stream, Encoding.ASCII);
            string line;
            while (!string.IsNullOrEmpty(line = reader.ReadLine())) { }
            string body = "0=" + DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Length: "
                + body.Length + "\r\nConnection: close\r\n\r\n" + body);
            stream.Write(answer, 0, answer.Length);
        }
    }

    public static void Main(string[] args)
    {
        var listener = Start(args.Length > 0 ? int.Parse(args[0]) : 8123);
        Console.WriteLine("time server on " + listener.LocalEndpoint);
        System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
    }
}
