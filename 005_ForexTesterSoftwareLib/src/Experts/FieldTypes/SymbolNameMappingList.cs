using System.Collections.Generic;
using System.Linq;

namespace ForexTesterSoftware.Lib.Experts.FieldTypes
{
    /// <summary>
    /// The symbol name mappings of an expert. Two lists are equal when they hold the same names in
    /// the same order; Clone copies the inner lists too.
    /// </summary>
    public class SymbolNameMappingList : List<SymbolNameMapping>
    {
        public SymbolNameMappingList Clone()
        {
            var copy = new SymbolNameMappingList();
            copy.AddRange(this.Select(mapping => new SymbolNameMapping(mapping)));
            return copy;
        }

        public override bool Equals(object obj)
        {
            var other = obj as SymbolNameMappingList;
            return other != null && Count == other.Count
                && this.Zip(other, (mine, theirs) => mine.SequenceEqual(theirs)).All(same => same);
        }

        public override int GetHashCode()
        {
            return Count;
        }
    }
}
