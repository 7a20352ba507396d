using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Microsoft.Win32;

namespace ForexTesterSoftware.Lib
{
    /// <summary>
    /// Helpers shared by the programs of the package.
    /// </summary>
    public static class Utils
    {
        public delegate void EmptyDelegate();

        public delegate void MessageDelegate(string message);

        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);

        public static CultureInfo EN_US_Culture
        {
            get { return CultureInfo.GetCultureInfo("en-US"); }
        }

        /// <summary>
        /// MD5 of the UTF-8 bytes of the text, as 32 upper-case hex digits.
        /// </summary>
        public static string GetMD5Checksum(string text)
        {
            return ToHex(MD5Hash(Encoding.UTF8.GetBytes(text ?? "")));
        }

        /// <summary>
        /// MD5 of the file's bytes, as 32 upper-case hex digits. Throws when the file cannot be read.
        /// </summary>
        public static string ComputeMD5Checksum(string filePath)
        {
            using (var md5 = MD5.Create())
            using (var stream = File.OpenRead(filePath))
            {
                return ToHex(md5.ComputeHash(stream));
            }
        }

        internal static byte[] MD5Hash(byte[] data)
        {
            using (var md5 = MD5.Create())
            {
                return md5.ComputeHash(data);
            }
        }

        internal static string ToHex(byte[] bytes)
        {
            var sb = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
            {
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// The time as the terminal counts it: whole seconds since 1970-01-01.
        /// </summary>
        public static long GetMtDateTime(DateTime time)
        {
            return (long)(time - UnixEpoch).TotalSeconds;
        }

        /// <summary>
        /// No time is 0, as the terminal reads it.
        /// </summary>
        public static long GetMtDateTime(DateTime? time)
        {
            return time.HasValue ? GetMtDateTime(time.Value) : 0;
        }

        /// <summary>
        /// MQL's spelling of a boolean literal: "true" or "false".
        /// </summary>
        public static string GetBoolAsMqlString(bool value)
        {
            return value ? "true" : "false";
        }

        /// <summary>
        /// Parses a number written with a dot (a comma is taken as the dot), rounded to the given
        /// decimals. Throws FormatException on text that is not a number.
        /// </summary>
        public static double ParseDoubleENUS(string text, int digits)
        {
            string normalized = (text ?? "").Trim().Replace(',', '.');
            double value = double.Parse(normalized, NumberStyles.Float, EN_US_Culture);
            return Math.Round(value, digits);
        }

        public static void EnsureDirectoryExists(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// Reads a whole text file that another process may be writing, trying up to
        /// <paramref name="tries"/> times with <paramref name="pauseMs"/> between tries. Gives ""
        /// when every try failed, so callers can scan the result without a null check.
        /// </summary>
        public static string ReadFileContent(string path, int tries, int pauseMs)
        {
            for (int attempt = 1; attempt <= Math.Max(1, tries); attempt++)
            {
                try
                {
                    using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                    using (var reader = new StreamReader(stream))
                    {
                        return reader.ReadToEnd();
                    }
                }
                catch (Exception ex)
                {
                    if (attempt >= tries)
                    {
                        Logger.Instance.Log("Could not read " + path + ": " + ex.Message, LogMessageType.Warning);
                        break;
                    }
                    Thread.Sleep(pauseMs);
                }
            }
            return "";
        }

        /// <summary>
        /// The non-blank items, trimmed, joined by the separator; "" for none.
        /// </summary>
        public static string GetUserFriendlyListDescription(IEnumerable<string> list, string separator)
        {
            if (list == null)
                return "";
            return string.Join(separator, list.Where(item => !string.IsNullOrWhiteSpace(item)).Select(item => item.Trim()));
        }

        /// <summary>
        /// The operating system's name and version as the runtime gives it, with its bitness.
        /// </summary>
        public static string GetOSName()
        {
            return Environment.OSVersion.VersionString + (Environment.Is64BitOperatingSystem ? " 64-bit" : " 32-bit");
        }

        /// <summary>
        /// A stable id of this machine, without WMI: the MD5 of the machine id (/etc/machine-id on
        /// Linux, the MachineGuid of the registry on Windows), the machine name and the processor
        /// count, as four groups of eight hex digits.
        /// </summary>
        public static string GetHardwareId()
        {
            string machineId = "";
            try
            {
                if (File.Exists("/etc/machine-id"))
                    machineId = File.ReadAllText("/etc/machine-id").Trim();
                else
                    machineId = Convert.ToString(Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Cryptography", "MachineGuid", ""));
            }
            catch (Exception)
            {
            }
            string hash = GetMD5Checksum(machineId + "|" + Environment.MachineName + "|" + Environment.ProcessorCount);
            return string.Join("-", Enumerable.Range(0, 4).Select(i => hash.Substring(i * 8, 8)));
        }

        /// <summary>
        /// The price step of one point of a symbol on a five-digit broker: 0.001 for yen pairs and
        /// silver, 0.01 for gold, 0.00001 for the rest.
        /// </summary>
        private static double GetSymbolPoint(string symbol)
        {
            string name = (symbol ?? "").ToUpperInvariant();
            if (name.StartsWith("XAU") || name.StartsWith("GOLD"))
                return 0.01;
            if (name.Contains("JPY") || name.StartsWith("XAG") || name.StartsWith("SILVER"))
                return 0.001;
            return 0.00001;
        }

        /// <summary>
        /// The price difference of a number of points (see GetSymbolPoint), rounded to the
        /// symbol's decimals; negative points give a negative difference.
        /// </summary>
        public static double ConvertPipsToPriceDiff(int pips, string symbol)
        {
            return RoundToPoint(pips * GetSymbolPoint(symbol), symbol);
        }

        /// <summary>
        /// The stop loss the given points away from the price: below it for a long order, above it
        /// for a short one.
        /// </summary>
        public static double CalculateRelativeSL(OpType op, string symbol, double price, int pips)
        {
            double diff = ConvertPipsToPriceDiff(pips, symbol);
            return RoundToPoint(op.IsLong() ? price - diff : price + diff, symbol);
        }

        /// <summary>
        /// The take profit the given points away from the price: above it for a long order, below
        /// it for a short one.
        /// </summary>
        public static double CalculateRelativeTP(OpType op, string symbol, double price, int pips)
        {
            double diff = ConvertPipsToPriceDiff(pips, symbol);
            return RoundToPoint(op.IsLong() ? price + diff : price - diff, symbol);
        }

        private static double RoundToPoint(double value, string symbol)
        {
            int digits = (int)Math.Round(-Math.Log10(GetSymbolPoint(symbol)));
            return Math.Round(value, digits);
        }
    }
}
