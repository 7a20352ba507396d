using System.Collections.Generic;

namespace ForexTesterSoftware.Lib.Experts.FieldTypes
{
    /// <summary>
    /// Names that brokers give to one instrument, e.g. XAUUSD and GOLD.
    /// </summary>
    public class SymbolNameMapping : List<string>
    {
        public SymbolNameMapping()
        {
        }

        public SymbolNameMapping(IEnumerable<string> names) : base(names)
        {
        }
    }
}
