/*
 * Creates a new item in two steps. A strategy makes the object, then GetItem stamps an item that
 * implements IInspectorateObject with the given inspectorate's Id. Subclasses can replace
 * GetStrategy, and the stamp still applies to whatever it returns.
 */
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.Strategies;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Infrastructure;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.Platform.BLL.CreateItemStrategy
{
    public class GetItemForCreateStrategyFactory<T> : IGetItemForCreateStrategyFactory<T> where T : DomainObject, new()
    {
        protected UnitOfWorkBase uow;
        protected ICreateParam param;
        private readonly Inspectorate inspectorate;

        public GetItemForCreateStrategyFactory(UnitOfWorkBase uow, ICreateParam param, Inspector inspector, Inspectorate inspectorate)
        {
            this.uow = uow;
            this.param = param;
            this.inspectorate = inspectorate;
        }

        protected virtual IGetItemForCreateStrategy<T> GetStrategy()
        {
            return new DefaultItemStrategy<T>(uow, param);
        }

        public T GetItem()
        {
            T item = GetStrategy().Get();
            var inspectorateObject = item as IInspectorateObject;
            if (inspectorateObject != null)
            {
                // Overrides any Inspectorate_Id the strategy set, and throws if the inspectorate
                // is null. This stamp lets BaseValidateRightItem accept new items for their own
                // inspectorate.
                inspectorateObject.Inspectorate_Id = inspectorate.Id;
            }
            return item;
        }
    }
}
