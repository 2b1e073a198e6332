/*
 * Loads one deprivation, then its article rows with a second query on the same unit of work.
 */
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.Stealing
{
    public class GibddDeprivationDAO : AbstractDAO<GibddDeprivation>
    {
        public GibddDeprivationDAO(UnitOfWorkBase uow) : base(uow) { }

        /// <summary>
        /// The deprivation with its articles, each with GibddDeprivation set to it.
        /// </summary>
        public override GibddDeprivation GetById(long id)
        {
            var item = base.GetById(id);
            if (item != null)
            {
                // Articles come back ordered by Id. A deprivation without articles gets an empty
                // list.
                item.GibddDeprivationArticle = new AbstractDAO<GibddDeprivationArticle>(uow).GetWhere("GibddDeprivation_Id", id);
                foreach (var article in item.GibddDeprivationArticle)
                {
                    // Replaces the Id-only parent that GetWhere built from the column with the
                    // already loaded deprivation.
                    article.GibddDeprivation = item;
                }
            }
            return item;
        }
    }
}
