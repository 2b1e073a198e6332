/*
 * Field name and direction for sorting a get-all query. For example, the BLL default is Id,
 * Ascending.
 */
using IS.GTNExpert.Platform.Core.Data.Enum;

namespace IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery
{
    public class SortingValue
    {
        public SortingValue(string field, OrderType order)
        {
            Field = field;
            Order = order;
        }

        public string Field { get; set; }
        public OrderType Order { get; set; }
    }
}
