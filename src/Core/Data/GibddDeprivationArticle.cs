/*
 * One article line of a deprivation. Its parent reference is stored by AbstractDAO as the
 * GibddDeprivation_Id column.
 */
using IS.GTNExpert.Platform.Core.Data.Infrastructure;

namespace IS.GTNExpert.Core.Data
{
    public class GibddDeprivationArticle : DomainObject
    {
        public GibddDeprivation GibddDeprivation { get; set; }
        public string Part { get; set; }
        public string Article { get; set; }
        public int? DeprivationMonthCount { get; set; }
    }
}
