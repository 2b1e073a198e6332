/*
 * Contract for per-entity business logic: reads, creation of new items, the prepare, rights and
 * validation path of a save, and direct writes. The two staging flags decide whether Save and
 * Delete commit at once or stage their writes.
 */
using System.Data;
using IS.GTNExpert.Platform.BLL.Common;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.BLL.Param;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;

namespace IS.GTNExpert.Platform.BLL.Interface
{
    public interface IAbstractCRUDBLL<T, TQueryParam>
    {
        bool IsChangeWithoutSave { get; set; }
        bool IsDeleteWithoutSave { get; set; }
        T GetById(long id);
        DataTable GetAll(TQueryParam queryParam);
        T GetNew(ICreateParam param);
        ResultSave SaveWithPrepareItem(T jsonItem, ExecuteType executeType, QueryParamDeserialize queryParamDeserialize, BaseParamValidate baseParamValidate);
        void Save(T item);
        void Delete(T item);
        ValidateResult IsValidate(T item, BaseParamValidate baseParamValidate);
    }

    /// <summary>
    /// Single-parameter form fixed to BaseQueryParam, as taken by ChangeChildListInDomainObject.
    /// </summary>
    public interface IAbstractCRUDBLL<T> : IAbstractCRUDBLL<T, BaseQueryParam>
    {
    }
}
