/*
 * Picks how a new GuardControl is produced for creation. If the create parameter is a
 * GuardControlCreateParam with a non-blank PersonId, it builds a GuardControlItemStrategy and
 * hands it the person-view logic. In every other case it falls back to whatever the base factory
 * returns.
 */
using System;
using IS.GTNExpert.BLL.NSI.Interface;
using IS.GTNExpert.BLL.Stealing.CreatePram;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.BLL.Stealing.CreateStrategy.GuardControlStrategy;
using IS.GTNExpert.BLL.Stealing;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.BLL.Stealing.CreateStrategy.GuardControlStrategy
{
    public class GuardControlGetItemForCreateStrategyFactory : GetItemForCreateStrategyFactory<GuardControl>
    {
        protected IPersonViewBLL personViewBLL;

        public GuardControlGetItemForCreateStrategyFactory(UnitOfWorkBase uow, ICreateParam param, Inspector inspector, Platform.Core.Data.Inspectorate inspectorate, IPersonViewBLL personViewBLL)
            : base(uow, param, inspector, inspectorate)
        {
            this.personViewBLL = personViewBLL;
        }

        protected override IGetItemForCreateStrategy<GuardControl> GetStrategy()
        {
            // The cast only runs after the type test succeeds. A PersonId that is null, empty or
            // only whitespace sends the call to the base strategy instead.
            if (param is GuardControlCreateParam && !String.IsNullOrWhiteSpace(((GuardControlCreateParam)param).PersonId))
            {
                return new GuardControlItemStrategy(uow, param, personViewBLL);
            }
            return base.GetStrategy();
        }
    }
}
