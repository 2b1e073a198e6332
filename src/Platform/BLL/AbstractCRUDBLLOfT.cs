/*
 * Shorthand base that fixes the query parameter to BaseQueryParam and exposes IAbstractCRUDBLL<T>,
 * the form ChangeChildListInDomainObject takes for its child BLL. Its only constructor requires an
 * explicit rights checker.
 */
using System.Collections.Generic;
using IS.GTNExpert.Platform.BLL.Interface;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Infrastructure;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.Platform.BLL
{
    public abstract class AbstractCRUDBLL<T> : AbstractCRUDBLL<T, BaseQueryParam>, IAbstractCRUDBLL<T> where T : DomainObject, new()
    {
        protected AbstractCRUDBLL(List<UserRights> userRights, UnitOfWorkBase uow, ICheckRightItem checkRightItem)
            : base(userRights, uow, checkRightItem)
        {
        }
    }
}
