using System;
using System.Security.Cryptography;
using System.Text;

namespace ForexTesterSoftware.Lib
{
    /// <summary>
    /// Helpers shared by the programs of the package.
    /// </summary>
    public static class Utils
    {
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);

        /// <summary>
        /// MD5 of the UTF-8 bytes of the text, as 32 upper-case hex digits.
        /// </summary>
        public static string GetMD5Checksum(string text)
        {
            return ToHex(MD5Hash(Encoding.UTF8.GetBytes(text ?? "")));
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
    }
}
