using System;

namespace CALVENIA.HomeBase.Interfaces.Events
{
    /// <summary>
    /// Carries the id of the order just created (OrderSubject.OnNewOrderCreated).
    /// </summary>
    public class NewOrderIdEvent : EventArgs
    {
        public NewOrderIdEvent(int orderId)
        {
            OrderId = orderId;
        }

        public int OrderId { get; }
    }
}
