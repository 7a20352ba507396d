/*
 * Holds a list of strings and produces a semicolon-joined form for the MQL side. It can also copy
 * its items into another list, and its display form is a comma-separated description built by a
 * library helper.
 */
using System.Collections.Generic;

namespace ForexSpeedUp.SerializeData
{
    public class MqlCompatibleList : List<string>
    {
        private const char SEPARATOR = ';';

        public string GetMqlString()
        {
            // An empty list returns an empty string.
            string result = "";

            foreach (string item in this)
            {
                result += string.Format("{0}{1}", item, SEPARATOR);
            }

            // Removes every trailing separator, not just the last one. For example, ["a","b"]
            // becomes "a;b;" and then "a;b", while ["a",""] becomes "a;;" and then "a".
            result = result.TrimEnd(SEPARATOR);
            return result;
        }

        public void CopyTo(MqlCompatibleList list)
        {
            // The target is cleared first, so it ends up holding exactly this list's items in the
            // same order.
            list.Clear();

            foreach (string item in this)
            {
                list.Add(item);
            }
        }

        public void CopyTo(List<string> list)
        {
            list.Clear();

            foreach (string item in this)
            {
                list.Add(item);
            }
        }

        public override string ToString()
        {
            return ForexTesterSoftware.Lib.Utils.GetUserFriendlyListDescription(this, ", ");
        }
    }
}
