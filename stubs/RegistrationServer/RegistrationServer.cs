// Stand-in for the registration server that the AR app posts a scanned QR code to. Being a
// licence server, it always refuses: every request is answered {"Error":"QR_ERROR"}, never NONE.
// It listens on 127.0.0.1 only; the app reaches it through the setting
// http_proxy=http://127.0.0.1:PORT, which sends the app's fixed URL here.
//   dotnet run --project stubs/RegistrationServer -- PORT
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class RegistrationServer
{
    const string Refusal = "{\"Error\":\"QR_ERROR\"}";

    public static void Main(string[] args)
    {
        int port = Start(args.Length > 0 ? int.Parse(args[0]) : 8080);
        Console.WriteLine("registration server stand-in on 127.0.0.1:" + port);
        Thread.Sleep(Timeout.Infinite);
    }

    /// <summary>Listens on the port (0: any free one) in the background; returns the port.</summary>
    public static int Start(int port)
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        new Thread(() =>
        {
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    Answer(client.GetStream());
                }
            }
        }) { IsBackground = true }.Start();
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    static void Answer(NetworkStream stream)
    {
        StreamReader reader = new StreamReader(stream, Encoding.ASCII);
        string request = reader.ReadLine();
        int length = 0;
        string header;
        while (!string.IsNullOrEmpty(header = reader.ReadLine()))
        {
            if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
            {
                length = int.Parse(header.Substring(15).Trim());
            }
        }
        char[] body = new char[length];
        for (int read = 0; read < length;)
        {
            read += reader.Read(body, read, length - read);
        }
        Console.WriteLine("[registration] " + request + " " + WebUtility.UrlDecode(new string(body)) + " -> refused");
        byte[] answer = Encoding.UTF8.GetBytes(Refusal);
        byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: " + answer.Length + "\r\nConnection: close\r\n\r\n");
        stream.Write(head, 0, head.Length);
        stream.Write(answer, 0, answer.Length);
    }
}
