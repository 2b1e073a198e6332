using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.Stealing
{
    public class GibddDeprivationArticleDAO : AbstractDAO<GibddDeprivationArticle>
    {
        public GibddDeprivationArticleDAO(UnitOfWorkBase uow) : base(uow) { }

        /// <summary>
        /// The article with its whole parent, whose inspectorate the rights check reads.
        /// </summary>
        public override GibddDeprivationArticle GetById(long id)
        {
            var item = base.GetById(id);
            if (item != null)
            {
                item.GibddDeprivation = new GibddDeprivationDAO(uow).GetById(item.GibddDeprivation.Id);
            }
            return item;
        }
    }
}
