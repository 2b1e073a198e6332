/*
 * Contract for listing all rows as a DataTable in a given sort order.
 */
using System.Data;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;

namespace IS.GTNExpert.Platform.DAL.Common
{
    public interface IAbstractGetAllDAO
    {
        DataTable GetAll(SortingValue sorting);
    }
}
