/*
 * Business logic for person views, backed by PersonViewDAO through a new DAO factory on the shared
 * unit of work. Both lookups end in the same DAO GetById.
 */
using System.Collections.Generic;
using IS.GTNExpert.BLL.NSI.Interface;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.NSI;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.BLL.NSI
{
    public class PersonViewBLL : AbstractCRUDBLL<PersonView, BaseQueryParam>, IPersonViewBLL
    {
        public PersonViewBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {
        }

        public override IAbstractDAO<PersonView> GetCRUDDAO()
        {
            return GetDAOFactory().GetDAO<PersonViewDAO, IAbstractDAO<PersonView>>();
        }

        /// <summary>
        /// Gives exactly the GetById result, with no extra loading for the form.
        /// </summary>
        public PersonView GetByIdForOperationPersonForm(long id)
        {
            return GetById(id);
        }
    }
}
