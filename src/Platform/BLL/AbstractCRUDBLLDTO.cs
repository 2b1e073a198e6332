/*
 * Lets a DTO shape go through a domain BLL. Every call first obtains the domain BLL from
 * CreateDomainBLL. Reads are mapped from the domain object to the DTO, and saves are mapped from
 * the DTO to a domain object before the full prepare, rights and validation path.
 */
using System.Collections.Generic;
using IS.GTNExpert.Platform.BLL.Common;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.BLL.Interface;
using IS.GTNExpert.Platform.BLL.Param;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.Platform.BLL
{
    public abstract class AbstractCRUDBLLDTO<TDTO, T>
    {
        protected List<UserRights> userRights;
        protected UnitOfWorkBase uow;

        protected AbstractCRUDBLLDTO(List<UserRights> userRights, UnitOfWorkBase uow)
        {
            this.userRights = userRights;
            this.uow = uow;
        }

        public abstract T MappingToDomainObject(TDTO item);
        public abstract TDTO MappingToDTO(T item);
        protected abstract IAbstractCRUDBLL<T, BaseQueryParam> CreateDomainBLL();

        /// <summary>
        /// With AbstractDAO the domain GetById can return null, so MappingToDTO may receive null.
        /// </summary>
        public TDTO GetById(long id)
        {
            return MappingToDTO(CreateDomainBLL().GetById(id));
        }

        public TDTO GetNew(ICreateParam param)
        {
            return MappingToDTO(CreateDomainBLL().GetNew(param));
        }

        /// <summary>
        /// The mapped object's Id selects the stored row on edit and delete, and only its
        /// value-type and string properties reach the stored item.
        /// </summary>
        public ResultSave SaveWithPrepareItem(TDTO item, ExecuteType executeType, QueryParamDeserialize queryParamDeserialize, BaseParamValidate baseParamValidate)
        {
            return CreateDomainBLL().SaveWithPrepareItem(MappingToDomainObject(item), executeType, queryParamDeserialize, baseParamValidate);
        }
    }
}
