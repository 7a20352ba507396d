/*
 * Holds the Info block of an order group, which here is only its ListName; it is parsed from and
 * written back to tag text, and two infos compare by that name.
 */
using System;

namespace ForexSpeedUp.FTWorkers.FTOrderClasses
{
    public class GroupOfOrderInfo
    {
        public string ListName = "";
        public GroupOfOrderInfo(string infoInText)
        {
            string[] fieldLines = infoInText.Split('\n');
            foreach (var fieldLine in fieldLines)
            {
                if (string.IsNullOrWhiteSpace(fieldLine))
                {
                    continue;
                }
                // A split without a limit keeps only the text before a second '=', so
                // "ListName=a=b" gives "a".
                string[] fieldAndValue = fieldLine.Split('=');
                if (fieldAndValue.Length > 1)
                {
                    switch (fieldAndValue[0].Trim())
                    {
                        case "ListName":
                            ListName = fieldAndValue[1].Trim();
                            break;
                        // A line such as "=x" has an empty key and is skipped, and a line without
                        // '=' is ignored; any other key except ListName throws
                        // ForexSpeedUpException.
                        case "":
                            break;
                        default:
                            throw new ForexSpeedUpException("Unknwon group of orders info field '"+ fieldAndValue[0].Trim() +"'");
                    }
                }
            }
        }

        public GroupOfOrderInfo()
        {
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            GroupOfOrderInfo otherInfo = obj as GroupOfOrderInfo;
            if (otherInfo == null)
                return false;
            else
                return (otherInfo.ListName == this.ListName);
        }
        /// <summary>
        /// Equal names give equal hashes, which matches Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return  5 * ListName.GetHashCode() + 1;
        }
        public override string ToString()
        {
            return FtUtils.SerializeTagWithValues("Info", 
                $"ListName={ListName}");
        }
    }
}
