/*
 * Describes an order template that is either a single FTOrder or a GroupOfOrders, flagged by
 * IsGroupOfOrders.
 */
namespace ForexSpeedUp.FTWorkers.FTOrderClasses
{
    public interface IFtOrderTemplate
    {
        bool IsGroupOfOrders { get; }
        FTOrder OrderTemplate { get; }
        GroupOfOrders GroupOfOrdersTemplate { get; }
    }
}
