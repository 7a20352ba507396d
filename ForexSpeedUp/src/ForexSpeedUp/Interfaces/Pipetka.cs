using System.Globalization;

namespace ForexSpeedUp.Interfaces
{
    /// <summary>
    /// A price line that the terminal draws for an order being edited: one line of Pipetka.dat.
    /// </summary>
    public class Pipetka
    {
        public long Id { get; set; }

        public string Symbol { get; set; }

        public PipetkaType Type { get; set; }

        public double Price { get; set; }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0};{1};{2};{3}", Id, Symbol, (int)Type, Price);
        }
    }
}
