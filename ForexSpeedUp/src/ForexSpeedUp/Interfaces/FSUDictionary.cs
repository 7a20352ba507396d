using System.Collections.Generic;

namespace ForexSpeedUp.Interfaces
{
    /// <summary>
    /// Named values sent to the terminal as one line of `key=value` pairs split by ';'.
    /// </summary>
    public class FSUDictionary : Dictionary<string, string>
    {
        public override string ToString()
        {
            var pairs = new List<string>();
            foreach (var pair in this)
            {
                pairs.Add(pair.Key + "=" + pair.Value);
            }
            return string.Join(";", pairs);
        }
    }
}
