/*
 * Static helpers for the indented tag format that the order classes read and write.
 */
using System;

namespace ForexSpeedUp.FTWorkers
{
    public class FtUtils
    {
        /// <summary>
        /// Example: "a\nb\n" with the prefix "  " gives "  a\n  b\n". Empty pieces are dropped, but
        /// a piece holding only '\r' is kept.
        /// </summary>
        public static string AddPrefixToStringLines(string lines, string prefix)
        {
            string result = "";
            string[] lineParts = lines.Split('\n');
            foreach (var linePart in lineParts)
            {
                if (string.IsNullOrEmpty(linePart))
                {
                    continue;
                }
                result += prefix + linePart + '\n';
            }
            return result;
        }
        public static string SerializeTagWithValues(string tag, string values)
        {
            string tagValuesInText = AddPrefixToStringLines(values, "  ");
            return $"<{tag}>{Environment.NewLine}{tagValuesInText}</{tag}>{Environment.NewLine}";
        }
        /// <summary>
        /// The greedy single-line pattern runs from the first "tag&gt;" to the last "&lt;/tag", so
        /// with repeated tags the body takes in all of them. The result is trimmed, and it is ""
        /// when nothing matches.
        /// </summary>
        public static string GetXmlTagBody(string inputText, string tag)
        {
            string result = "";
            System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(inputText,
                "(?<="+tag+">)(.*)(?=</"+tag+")", System.Text.RegularExpressions.RegexOptions.Singleline
                );
            if(match.Success)
            {
                result = match.Value.Trim();
            }
            return result;
        }
    }
}
