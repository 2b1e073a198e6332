/*
 * Deprivation record of a person, owned by an inspectorate, with validity dates, a total month
 * count and a list of article lines.
 */
using System;
using System.Collections.Generic;
using IS.GTNExpert.Platform.Core.Data.Infrastructure;

namespace IS.GTNExpert.Core.Data
{
    public class GibddDeprivation : DomainObject, IInspectorateObject
    {
        public long? Inspectorate_Id { get; set; }
        public string Surname { get; set; }
        public string Firstname { get; set; }
        public string Middlename { get; set; }
        public DateTime? BirthDate { get; set; }
        public DateTime? ActivateDate { get; set; }
        public DateTime? EndDate { get; set; }
        public int? DeprivationMonthCount { get; set; }
        /// <summary>
        /// Starts empty, so Add works on a new object. AbstractDAO.Save skips this list, so
        /// articles must be written through their own DAO.
        /// </summary>
        public IList<GibddDeprivationArticle> GibddDeprivationArticle { get; set; } = new List<GibddDeprivationArticle>();
    }
}
