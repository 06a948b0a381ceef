// Stand-in for the vendor's update server (http://updates.example/ms/update.php?vers=NNN).
// Listens on 127.0.0.1:80 and answers the update request with the newest file of the folder
// given on the command line, with a Content-Disposition header that names the file (the about
// window takes the file name from it), or with a text/html page when the folder holds no file.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace UpdateServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length != 1 || !Directory.Exists(args[0]))
            {
                Console.WriteLine("usage: UpdateServer.exe <folder with updates>");
                return;
            }
            TcpListener listener = new TcpListener(IPAddress.Loopback, 80);
            listener.Start();
            Console.WriteLine("Serving the newest file of " + args[0] + " on http://127.0.0.1:80/ms/update.php");
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    Answer(stream, args[0]);
                }
            }
        }

        private static void Answer(NetworkStream stream, string folder)
        {
            StreamReader reader = new StreamReader(stream, Encoding.ASCII);
            string request = reader.ReadLine() ?? string.Empty;
            while (!string.IsNullOrEmpty(reader.ReadLine()))
            {
            }
            Console.WriteLine(request);

            string[] parts = request.Split(' ');
            if (parts.Length < 2 || !parts[1].StartsWith("/ms/update.php"))
            {
                Write(stream, "404 Not Found", "Content-Type: text/plain\r\n", Encoding.ASCII.GetBytes("not found"));
                return;
            }
            FileInfo newest = new DirectoryInfo(folder).GetFiles().OrderByDescending(f => f.LastWriteTimeUtc).FirstOrDefault();
            if (newest == null)
            {
                Write(stream, "200 OK", "Content-Type: text/html\r\n", Encoding.UTF8.GetBytes("<html><body>No updates</body></html>"));
                return;
            }
            Write(stream, "200 OK", "Content-Disposition: attachment; filename=\"" + newest.Name + "\"\r\nContent-Type: application/octet-stream\r\n", File.ReadAllBytes(newest.FullName));
        }

        private static void Write(NetworkStream stream, string status, string headers, byte[] body)
        {
            byte[] head = Encoding.UTF8.GetBytes("HTTP/1.1 " + status + "\r\n" + headers + "Content-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
            stream.Write(head, 0, head.Length);
            stream.Write(body, 0, body.Length);
        }
    }
}
