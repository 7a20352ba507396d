using System.Collections.Generic;

namespace ForexSpeedUp.Forms
{
    /// <summary>
    /// A named group of order settings, opened together by a group shortcut.
    /// </summary>
    public class GroupOfOrders
    {
        public string Name { get; set; }

        public List<ValutePairData> OrderValutePairDatas { get; set; }

        public List<string> MtFolders { get; set; }
    }
}
