/*
 * Pairs a display name with an OrderStatusFilterEnum value. ToString returns only the name, so a
 * list or combo box that shows items through ToString displays the name while each item still
 * carries its enum value.
 */
using System;

namespace CALVENIA.TAsync
{
    /// <summary>
    /// Order Status Filter Type In Object Form
    /// </summary>
    public class OrderStatusFilterType
    {
        private string _name;
        private OrderStatusFilterEnum _orderStatusFilterEnum;

        /// <summary>
        /// Create New Order Status Filter Type
        /// </summary>
        public OrderStatusFilterType(string name, OrderStatusFilterEnum orderStatusFilterEnum)
        {
            _name = name;
            _orderStatusFilterEnum = orderStatusFilterEnum;
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public OrderStatusFilterEnum OrderStatusFilter
        {
            get
            {
                return _orderStatusFilterEnum;
            }
            set
            {
                _orderStatusFilterEnum = value;
            }
        }

        /// <summary>
        /// Returns null if the object was built with a null name.
        /// </summary>
        public override string ToString()
        {
            return _name;
        }
    }
}
