/*
 * ISymbolName adds a set-only symbol; IPipetEditor adds type, price and FinishEditing(cancel).
 */
namespace ForexSpeedUp.Interfaces
{
    interface ISymbolName
    {
        string SymbolName { set; }
    }

    interface IPipetEditor : ISymbolName
    {
        void FinishEditing(bool cancel);
        PipetkaType Type { get; set; }
        double CurrentPrice { get; set; }
    }
}
