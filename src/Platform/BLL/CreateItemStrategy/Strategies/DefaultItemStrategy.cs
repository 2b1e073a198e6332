/*
 * Default creation strategy that returns a fresh T from its parameterless constructor and does not
 * read the create parameter. Overrides of Get can load data through GetDAOFactory on the same unit
 * of work.
 */
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.GTNExpert.Platform.Core.Data.Infrastructure;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.Platform.BLL.CreateItemStrategy.Strategies
{
    public class DefaultItemStrategy<T> : IGetItemForCreateStrategy<T> where T : DomainObject, new()
    {
        protected UnitOfWorkBase uow;
        protected ICreateParam createParam;

        public DefaultItemStrategy(UnitOfWorkBase uow, ICreateParam createParam)
        {
            this.uow = uow;
            this.createParam = createParam;
        }

        public virtual T Get()
        {
            return new T();
        }

        /// <summary>
        /// Each call builds a new DAOFactory over the shared unit of work.
        /// </summary>
        protected DAOFactory GetDAOFactory()
        {
            return new DAOFactory(uow);
        }
    }
}
