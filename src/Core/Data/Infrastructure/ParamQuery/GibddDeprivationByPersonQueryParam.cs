/*
 * Query parameter with no members of its own beyond the inherited Sorting.
 */
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;

namespace IS.GTNExpert.Core.Data.Infrastructure.ParamQuery
{
    public class GibddDeprivationByPersonQueryParam : BaseQueryParam
    {
    }
}
