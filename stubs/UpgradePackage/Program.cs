// Stand-in for the upgrade package (VelriLia_Upgrade.exe), for runs and tries on Linux.
//
// A self-extracting package: the stand-in update server (stubs/UpdateServer) serves this exe
// with a zip appended to its end, followed by a trailer of 16 bytes:
//     [exe bytes][zip bytes][zip length: 8 bytes, little-endian][magic: "VLUPGZIP", 8 ASCII bytes]
// Run with /S (as Updater.exe does), it reads its own file, finds the zip and extracts it
// into the folder Upgrade/ beside the exe file (not the current directory).
// Exit codes: 0 done, 1 failure (e.g. no package appended), 2 usage.

using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text;

namespace UpgradePackage
{
    internal static class Program
    {
        // Must match the trailer written by stubs/UpdateServer.
        private const string Magic = "VLUPGZIP";
        private const int TrailerLength = 16;

        private static int Main(string[] args)
        {
            bool silent = false;
            foreach (string arg in args)
            {
                if (string.Equals(arg.Trim(), "/S", StringComparison.OrdinalIgnoreCase))
                {
                    silent = true;
                }
            }
            if (!silent)
            {
                Console.WriteLine("VelriLia_Upgrade (stand-in upgrade package)");
                Console.WriteLine("Usage: VelriLia_Upgrade.exe /S");
                Console.WriteLine("  Unpacks the files carried in this exe into the folder Upgrade/ beside it.");
                return 2;
            }

            try
            {
                string exePath = Path.GetFullPath(Assembly.GetEntryAssembly().Location);
                string target = Path.Combine(Path.GetDirectoryName(exePath), "Upgrade");
                int count = Extract(exePath, target);
                Console.WriteLine($"Unpacked {count} file(s) into {target}");
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Unpacking failed: " + ex.Message);
                return 1;
            }
        }

        private static int Extract(string exePath, string target)
        {
            byte[] zip;
            using (var file = new FileStream(exePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                if (file.Length < TrailerLength)
                {
                    throw new InvalidDataException("no package appended to " + exePath);
                }
                var trailer = new byte[TrailerLength];
                file.Seek(-TrailerLength, SeekOrigin.End);
                ReadExactly(file, trailer);
                if (Encoding.ASCII.GetString(trailer, 8, 8) != Magic)
                {
                    throw new InvalidDataException("no package appended to " + exePath);
                }
                long zipLength = BitConverter.ToInt64(trailer, 0);
                if (zipLength <= 0 || zipLength > file.Length - TrailerLength)
                {
                    throw new InvalidDataException("bad package length " + zipLength);
                }
                zip = new byte[zipLength];
                file.Seek(-TrailerLength - zipLength, SeekOrigin.End);
                ReadExactly(file, zip);
            }

            string root = Path.GetFullPath(target) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(root);
            int count = 0;
            using (var archive = new ZipArchive(new MemoryStream(zip), ZipArchiveMode.Read))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    string name = entry.FullName.Replace('\\', '/');
                    string dest = Path.GetFullPath(Path.Combine(root, name));
                    if (!dest.StartsWith(root, StringComparison.Ordinal))
                    {
                        throw new InvalidDataException("entry outside the target folder: " + entry.FullName);
                    }
                    if (name.EndsWith("/"))
                    {
                        Directory.CreateDirectory(dest);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(dest));
                    entry.ExtractToFile(dest, true);
                    count++;
                }
            }
            return count;
        }

        private static void ReadExactly(Stream stream, byte[] buffer)
        {
            int done = 0;
            while (done < buffer.Length)
            {
                int n = stream.Read(buffer, done, buffer.Length - done);
                if (n <= 0)
                {
                    throw new EndOfStreamException();
                }
                done += n;
            }
        }
    }
}
