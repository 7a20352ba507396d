/*
 * Holds one group of orders: an Info block plus a list of FTOrder, built either empty or by
 * parsing text that has an Info tag and Order tags. Equals and GetHashCode treat the orders as a
 * set, and ToString writes the group back as a Group tag with Info first and the orders after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ForexSpeedUp.FTWorkers.FTOrderClasses
{
    public class GroupOfOrders : IFtOrderTemplate
    {
        public GroupOfOrderInfo Info;
        public List<FTOrder> Orders;

        public GroupOfOrders()
        {
            Info = new GroupOfOrderInfo();
            Orders = new List<FTOrder>();
        }

        public GroupOfOrders(string groupOfOrderInText)
        {
            string infoTagValue = FtUtils.GetXmlTagBody(groupOfOrderInText, "Info");
            Info = new GroupOfOrderInfo(infoTagValue);
            Orders = ReadAllOrders(groupOfOrderInText);
        }

        public bool IsGroupOfOrders => true;
        public FTOrder OrderTemplate => throw new NotImplementedException();
        public GroupOfOrders GroupOfOrdersTemplate => this;

        private List<FTOrder> ReadAllOrders(string ordersInText)
        {
            List<FTOrder> allOrders = new List<FTOrder>();

            // Singleline lets the lazy body span line breaks, and the lookarounds keep the tag
            // text out of each match value, which is trimmed before it is parsed.
            MatchCollection matches = Regex.Matches(ordersInText, @"(?<=Order>)(.*?)(?=</Order)", RegexOptions.Singleline);
            foreach (Match match in matches)
            {
                if (match.Success)
                {
                    FTOrder order = new FTOrder(match.Value.Trim());
                    allOrders.Add(order);
                }
            }

            return allOrders;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            GroupOfOrders groupOfOrders = obj as GroupOfOrders;
            if (groupOfOrders == null)
                return false;


            if (!groupOfOrders.Info.Equals(Info))
                return false;

            FTOrderComparer comparer = new FTOrderComparer();
            // Except is checked in both directions so that neither side has an order the other
            // lacks; list position and repeats are ignored, so [A, B, A] equals [B, A].
            if (groupOfOrders.Orders.Except(Orders, comparer).ToList().Count > 0)
                return false;
            if (Orders.Except(groupOfOrders.Orders, comparer).ToList().Count > 0)
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            int ordersHash = 0;
            // Summing over the distinct orders keeps the hash independent of where each order sits
            // in the list and of duplicates, as Equals is.
            foreach (FTOrder order in Orders.Distinct(new FTOrderComparer()))
                ordersHash += order.GetHashCode();

            // Adding 1 to each factor stops a zero on one side from zeroing the product: an Info
            // hash of 0 with an orders sum of 5 gives 1 * 6 = 6, not 0.
            return (1 + Info.GetHashCode()) * (1 + ordersHash);
        }

        public override string ToString()
        {
            string ordersInText = "";
            foreach (FTOrder order in Orders)
            {
                ordersInText += order.ToString();
            }

            // The format puts Info, then a line break, then the orders; TrimEnd strips every
            // trailing carriage return and line feed character left after the last order.
            string fullInfoInTextWithoutRootTag = string.Format("{0}{2}{1}", Info, Environment.NewLine, ordersInText.TrimEnd(Environment.NewLine.ToArray()));

            string fullInfoInTextWithRootTag = FtUtils.SerializeTagWithValues("Group", fullInfoInTextWithoutRootTag);

            return fullInfoInTextWithRootTag;
        }
    }
}
