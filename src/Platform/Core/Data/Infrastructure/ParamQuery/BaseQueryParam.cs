/*
 * Query options. A null Sorting makes GetAll use the BLL's default sort.
 */
namespace IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery
{
    public class BaseQueryParam
    {
        public SortingValue Sorting { get; set; }
    }
}
