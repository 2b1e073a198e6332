using IS.GTNExpert.BLL.Stealing.CreatePram;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.Strategies;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.BLL.Stealing.CreateStrategy.GibddDeprivationStrategy
{
    /// <summary>
    /// стратегия создания сущности GibddDeprivation
    /// </summary>
    public class GibddDeprivationGetItemForCreateStrategyFactory : GetItemForCreateStrategyFactory<GibddDeprivation>
    {
        /// <summary>
        /// стратегия создания сущности GibddDeprivation
        /// </summary>
        /// <param name="uow"></param>
        /// <param name="param"></param>
        /// <param name="inspector"></param>
        /// <param name="inspectorate"></param>
        public GibddDeprivationGetItemForCreateStrategyFactory(UnitOfWorkBase uow, ICreateParam param, Inspector inspector, Inspectorate inspectorate)
            : base(uow, param, inspector, inspectorate)
        {
        }

        /// <summary>
        /// выбор обставляющего контроллера
        /// </summary>
        /// <returns></returns>
        protected override IGetItemForCreateStrategy<GibddDeprivation> GetStrategy()
        {
            //Если было указано лицо
            if (param is GibddDeprivationCreateParam && !string.IsNullOrWhiteSpace(((GibddDeprivationCreateParam)param).Person_Id))
                return new PersonItemStrategy(uow, param);

            // With no person chosen, or with a parameter of another type, creation falls back to
            // the default strategy of the base factory.
            return base.GetStrategy();
        }
    }
}
