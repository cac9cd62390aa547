// Stand-in for the program's update server, which cannot be had here. Base.CheckUpdates asks
// <UpdateAddress>?version=<the program's version>; this answers every request on this machine's
// port with the <update> XML that UpdatesDialog reads when the asked version is older than the
// latest one, and with "No updates available" otherwise.
// Usage: UpdateServer.exe <port> <latest version> <download address>
using System;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace UpdateServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            Version latest = new Version(args[1]);
            string download = args[2];

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            Console.WriteLine("Update server on http://localhost:" + port + "/, latest version " + latest);

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                Version asked;
                string answer = Version.TryParse(context.Request.QueryString["version"], out asked) && asked >= latest
                    ? "No updates available"
                    : new XElement("update",
                        new XElement("version", latest),
                        new XElement("description", "Workplace Angel " + latest + " is ready to download."),
                        new XElement("url", download)).ToString(SaveOptions.DisableFormatting);

                byte[] bytes = Encoding.ASCII.GetBytes(answer);
                context.Response.ContentType = "text/plain";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }
    }
}
