namespace IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery
{
    public class BaseQueryParam
    {
        /// <summary>
        /// Null: the BLL's default sorting.
        /// </summary>
        public SortingValue Sorting { get; set; }
    }
}
