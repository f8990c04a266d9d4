/*
 * Builds a throwaway site folder under the temp directory, copies two assemblies into its bin and
 * the web.config from the dispatcher folder, then runs serve.sh on a free loopback port and polls
 * until it answers. Get sends one raw HTTP/1.0 request per connection and splits the reply into
 * status, header block and body. Dispose stops the script and deletes the folder, so the
 * constructor and Dispose bracket every Get and Write.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Torrerix.Intraweb.Studio.PageDispatcher;
using Torrerix.Intraweb.Units;

namespace Tests.Dispatcher
{
    /// <summary>A temp site folder (bin/ with the dispatcher and the page-runtime dlls, the shipped web.config,
    /// the content the test writes) served on 127.0.0.1 by the dispatcher's serve.sh until the tests end.</summary>
    public sealed class SiteFixture : IDisposable
    {
        public readonly string Site;
        public readonly int Port;
        readonly Process server;

        public SiteFixture()
        {
            // RepoRoot is two directories above the folder this source file had when it was
            // compiled, so the path holds wherever the tests run from.
            string dir006 = Path.Combine(RepoRoot(), "006_TorrerixIntrawebStudioPageDispat");
            Site = Path.Combine(Path.GetTempPath(), "dispatcher-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Site, "bin"));
            foreach (var a in new[] { typeof(IWDotNetApplication).Assembly, typeof(TDotNETFactory).Assembly })
                File.Copy(a.Location, Path.Combine(Site, "bin", Path.GetFileName(a.Location)));
            File.Copy(Path.Combine(dir006, "web.config"), Path.Combine(Site, "web.config"));

            // Binding to port 0 lets the OS choose a free port; the listener is stopped again so
            // serve.sh can bind that number.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            Port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            server = Process.Start(new ProcessStartInfo("sh", $"\"{dir006}/serve.sh\" \"{Site}\" {Port}") { UseShellExecute = false });

            // Polls every 500 ms for up to 120 seconds; any parsed status above zero means the
            // server answers, and a failed request is rethrown only past the deadline or once the
            // script has exited.
            for (var end = DateTime.Now.AddSeconds(120); ; Thread.Sleep(500))
            {
                try { if (Get("/").Status > 0) break; }
                catch (Exception) { if (DateTime.Now > end || server.HasExited) throw; }
            }
        }

        public void Write(string name, string text) => File.WriteAllText(Path.Combine(Site, name), text);

        /// <summary>One HTTP/1.0 GET; extra header lines as "Name: value".</summary>
        public Response Get(string path, params string[] headers)
        {
            using (var c = new TcpClient("127.0.0.1", Port))
            using (var s = c.GetStream())
            {
                // With HTTP/1.0 and no keep-alive header the server closes the connection after
                // its reply, which is what lets CopyTo below read to the end of the stream.
                byte[] req = Encoding.ASCII.GetBytes("GET " + path + " HTTP/1.0\r\nHost: 127.0.0.1\r\n"
                    + string.Concat(headers.Select(h => h + "\r\n")) + "\r\n");
                s.Write(req, 0, req.Length);
                var ms = new MemoryStream();
                s.CopyTo(ms);
                byte[] all = ms.ToArray();
                // Example: "HTTP/1.1 200 OK\r\nA: b\r\n\r\nhi" gives a head up to the blank line,
                // Status 200 from the second space-separated token, and a body of "hi" starting 4
                // bytes past split.
                int split = Encoding.ASCII.GetString(all).IndexOf("\r\n\r\n");
                string head = Encoding.ASCII.GetString(all, 0, split);
                return new Response
                {
                    Status = int.Parse(head.Split(' ')[1]),
                    Headers = head,
                    Body = all.Skip(split + 4).ToArray()
                };
            }
        }

        public void Dispose()
        {
            // Sends SIGTERM through kill, then gives serve.sh up to 20 seconds to end before its
            // folder is removed.
            Process.Start("kill", "-TERM " + server.Id).WaitForExit();
            server.WaitForExit(20000);
            Directory.Delete(Site, true);
        }

        static string RepoRoot([CallerFilePath] string here = "") => Path.GetFullPath(Path.Combine(Path.GetDirectoryName(here), "..", ".."));
    }

    public class Response
    {
        public int Status;
        public string Headers;
        public byte[] Body;
        /// <summary>
        /// Decodes the body as UTF-8 whatever the Content-Type says.
        /// </summary>
        public string Text => Encoding.UTF8.GetString(Body);
    }
}
