// Stand-in for the update server, for runs and tries on Linux.
//
// A small local HTTP server (System.Net.HttpListener) answering the two requests of the program:
//   GET /checkversion?v=<version>-<mt|ft>   (VelriLia.exe, Program.NeedUpdates)
//       body "latest" when <version> is equal to or newer than --latest, else the --latest number
//       (VelriLia treats any body other than "latest" as "a newer version exists").
//   GET /get?update=<mt|ft>                  (Updater.exe, DownloadLatest)
//       the upgrade package: the bytes of the built VelriLia_Upgrade.exe (stubs/UpgradePackage),
//       then a zip of the files under --files (made per request), then a 16-byte trailer:
//       [zip length: 8 bytes, little-endian][magic: "VLUPGZIP"]. Run with /S, the package
//       unpacks the zip into Upgrade/ beside itself.
// Any other path answers 404. Each request is logged to the console.

using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;

namespace UpdateServer
{
    internal static class Program
    {
        // Must match the trailer read by stubs/UpgradePackage.
        private const string Magic = "VLUPGZIP";

        private static string _latest;
        private static string _packageExe;
        private static string _filesDir;

        private static int Main(string[] args)
        {
            string host = "127.0.0.1";
            int port = 8765;
            for (int i = 0; i < args.Length; i++)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                switch (args[i])
                {
                    case "--host": host = value; i++; break;
                    case "--port": port = int.TryParse(value, out int p) ? p : -1; i++; break;
                    case "--latest": _latest = value; i++; break;
                    case "--package": _packageExe = value; i++; break;
                    case "--files": _filesDir = value; i++; break;
                    default: return Usage("unknown option " + args[i]);
                }
            }
            if (string.IsNullOrEmpty(host) || port <= 0 || port > 65535)
            {
                return Usage("bad --host or --port");
            }
            if (_latest == null || ParseVersion(_latest) == null)
            {
                return Usage("--latest must be a version like 2.2.0.0");
            }
            if (_packageExe == null || !File.Exists(_packageExe))
            {
                return Usage("--package must name the built VelriLia_Upgrade.exe");
            }
            if (_filesDir == null || !Directory.Exists(_filesDir))
            {
                return Usage("--files must name an existing folder");
            }
            _packageExe = Path.GetFullPath(_packageExe);
            _filesDir = Path.GetFullPath(_filesDir);

            string prefix = $"http://{host}:{port}/";
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            try
            {
                listener.Start();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine($"Cannot listen on {prefix}: {ex.Message}");
                return 1;
            }
            Console.CancelKeyPress += (s, e) => listener.Stop();
            Console.WriteLine($"Update server (stand-in) listening on {prefix}");
            Console.WriteLine($"  latest version: {_latest}");
            Console.WriteLine($"  package exe:    {_packageExe}");
            Console.WriteLine($"  package files:  {_filesDir}");

            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    break;
                }
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("  (request failed: " + ex.Message + ")");
                }
            }
            return 0;
        }

        private static int Usage(string error)
        {
            Console.Error.WriteLine("Error: " + error);
            Console.Error.WriteLine("Usage: UpdateServer.exe --latest <version> --package <VelriLia_Upgrade.exe> --files <folder>");
            Console.Error.WriteLine("                        [--host 127.0.0.1] [--port 8765]");
            return 2;
        }

        private static void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            // Taken before answering: under Mono, RemoteEndPoint throws once the connection is closed
            // (also for a request Mono has already answered itself, e.g. 411 for a POST without a body).
            string from;
            try
            {
                from = request.RemoteEndPoint.ToString();
            }
            catch (Exception)
            {
                from = "?";
            }
            string what = request.HttpMethod + " " + request.RawUrl;
            int status;
            byte[] body;
            string contentType = "text/plain; charset=utf-8";
            try
            {
                string path = request.Url.AbsolutePath.TrimEnd('/');
                if (request.HttpMethod != "GET")
                {
                    status = 405;
                    body = Text("method not allowed");
                }
                else if (path == "/checkversion")
                {
                    string v = request.QueryString["v"] ?? "";
                    int dash = v.IndexOf('-');
                    int[] client = ParseVersion(dash >= 0 ? v.Substring(0, dash) : v);
                    if (client == null)
                    {
                        status = 400;
                        body = Text("bad version");
                    }
                    else
                    {
                        status = 200;
                        body = Text(Compare(client, ParseVersion(_latest)) >= 0 ? "latest" : _latest);
                    }
                }
                else if (path == "/get")
                {
                    string update = request.QueryString["update"];
                    if (update != "mt" && update != "ft")
                    {
                        status = 400;
                        body = Text("update must be mt or ft");
                    }
                    else
                    {
                        status = 200;
                        body = BuildPackage();
                        contentType = "application/octet-stream";
                        context.Response.AddHeader("Content-Disposition", "attachment; filename=VelriLia_Upgrade.exe");
                    }
                }
                else
                {
                    status = 404;
                    body = Text("not found");
                }
            }
            catch (Exception ex)
            {
                status = 500;
                body = Text("server error: " + ex.Message);
            }

            try
            {
                context.Response.StatusCode = status;
                context.Response.ContentType = contentType;
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.OutputStream.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("  (answer not sent: " + ex.Message + ")");
            }
            string shown = contentType.StartsWith("text/") && body.Length <= 64
                ? "\"" + Encoding.UTF8.GetString(body) + "\""
                : body.Length + " bytes";
            Console.WriteLine($"{DateTime.Now:HH:mm:ss} {from} {what} -> {status} {shown}");
        }

        private static byte[] Text(string s)
        {
            return Encoding.UTF8.GetBytes(s);
        }

        // The exe, then a zip of every file under the folder (paths kept, '/' separated), then the trailer.
        private static byte[] BuildPackage()
        {
            byte[] zip;
            using (var zipStream = new MemoryStream())
            {
                using (var archive = new ZipArchive(zipStream, ZipArchiveMode.Create, true))
                {
                    string root = _filesDir.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                    foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
                    {
                        string name = file.Substring(root.Length).Replace(Path.DirectorySeparatorChar, '/');
                        archive.CreateEntryFromFile(file, name);
                    }
                }
                zip = zipStream.ToArray();
            }

            using (var package = new MemoryStream())
            {
                byte[] exe = File.ReadAllBytes(_packageExe);
                package.Write(exe, 0, exe.Length);
                package.Write(zip, 0, zip.Length);
                package.Write(BitConverter.GetBytes((long)zip.Length), 0, 8);
                package.Write(Encoding.ASCII.GetBytes(Magic), 0, 8);
                return package.ToArray();
            }
        }

        // "2.1.1.1" -> {2,1,1,1}; missing parts count as 0 ("2.2" equals "2.2.0.0"). Null if not a version.
        private static int[] ParseVersion(string text)
        {
            string[] parts = text.Trim().Split('.');
            if (parts.Length < 1 || parts.Length > 4)
            {
                return null;
            }
            var result = new int[4];
            for (int i = 0; i < parts.Length; i++)
            {
                if (!int.TryParse(parts[i], out result[i]) || result[i] < 0)
                {
                    return null;
                }
            }
            return result;
        }

        private static int Compare(int[] a, int[] b)
        {
            for (int i = 0; i < 4; i++)
            {
                if (a[i] != b[i])
                {
                    return a[i].CompareTo(b[i]);
                }
            }
            return 0;
        }
    }
}
