/*
 * Lists the order-status filter choices, with All after the three single statuses.
 */
namespace CALVENIA.TAsync
{
    public enum OrderStatusFilterEnum
    {
        Open,
        InProgress,
        Closed,
        All
    }
}
