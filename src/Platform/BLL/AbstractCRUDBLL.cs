/*
 * A save runs GetNewItemWithMapping, then the rights check, then attribute validation for
 * non-deletes, and finally Save or Delete. Any failure returns early with the errors. Writes
 * either run and commit at once, or, when IsChangeWithoutSave or IsDeleteWithoutSave is set, are
 * handed to the unit of work's Stage. Subclasses supply the DAO and may replace the get-all DAO,
 * the default sort, the create factory, validation and preparation. The current user context
 * always comes from the first UserRights entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using IS.GTNExpert.Platform.BLL.Common;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.BLL.Interface;
using IS.GTNExpert.Platform.BLL.Param;
using IS.GTNExpert.Platform.BLL.Validate;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.Core.Data.Infrastructure;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.Platform.BLL
{
    /// <summary>
    /// CRUD of one entity for the user: preparation, rights, validation with questions, and the
    /// write, at once or staged on the unit of work.
    /// </summary>
    public abstract class AbstractCRUDBLL<T, TQueryParam> : IAbstractCRUDBLL<T, TQueryParam>
        where T : DomainObject, new()
        where TQueryParam : BaseQueryParam
    {
        /// <summary>
        /// Must hold at least one entry with an Inspector. First() throws InvalidOperationException
        /// on an empty list.
        /// </summary>
        protected List<UserRights> _userRights;
        protected UnitOfWorkBase uow;
        /// <summary>
        /// Decides whether the current inspector may write the prepared item. The two-argument
        /// constructor uses BaseValidateRightItem.
        /// </summary>
        private readonly ICheckRightItem checkRightItem;

        protected AbstractCRUDBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : this(userRights, uow, new BaseValidateRightItem())
        {
        }

        protected AbstractCRUDBLL(List<UserRights> userRights, UnitOfWorkBase uow, ICheckRightItem checkRightItem)
        {
            _userRights = userRights;
            this.uow = uow;
            this.checkRightItem = checkRightItem;
        }

        /// <summary>
        /// When true, Save stages its write instead of committing, and a failed SaveWithPrepareItem
        /// skips its rollback.
        /// </summary>
        public bool IsChangeWithoutSave { get; set; }
        /// <summary>
        /// When true, Delete stages its write instead of committing, and a failed
        /// SaveWithPrepareItem skips its rollback.
        /// </summary>
        public bool IsDeleteWithoutSave { get; set; }

        protected Inspector CurrentUserInspector
        {
            get { return _userRights.First().Inspector; }
        }

        protected Inspectorate CurrentUserInspectorate
        {
            get { return CurrentUserInspector.Inspectorate; }
        }

        protected DAOFactory GetDAOFactory()
        {
            return new DAOFactory(uow);
        }

        public abstract IAbstractDAO<T> GetCRUDDAO();

        /// <summary>
        /// GetAll throws NotSupportedException unless a subclass overrides this.
        /// </summary>
        protected virtual IAbstractGetAllDAO GetAllDAO()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// GetAll uses this when the query carries no Sorting.
        /// </summary>
        protected virtual SortingValue DefaultSortGetAll()
        {
            return new SortingValue("Id", OrderType.Ascending);
        }

        /// <summary>
        /// Reads the current inspector and inspectorate right away, so even a null param needs a
        /// non-empty rights list.
        /// </summary>
        protected virtual IGetItemForCreateStrategyFactory<T> GetCreateItemStrategyFactory(ICreateParam param)
        {
            return new GetItemForCreateStrategyFactory<T>(uow, param, CurrentUserInspector, CurrentUserInspectorate);
        }

        public T GetById(long id)
        {
            // With AbstractDAO this gives null when no row has that Id.
            return GetCRUDDAO().GetById(id);
        }

        public T GetNew(ICreateParam param)
        {
            return GetCreateItemStrategyFactory(param).GetItem();
        }

        public DataTable GetAll(TQueryParam queryParam)
        {
            // For example, a query with Sorting null is sorted by Id ascending unless
            // DefaultSortGetAll is overridden.
            return GetAllDAO().GetAll(queryParam.Sorting ?? DefaultSortGetAll());
        }

        public virtual ValidateResult IsValidate(T item, BaseParamValidate baseParamValidate)
        {
            // Carries the caller's answers, so that question checks can see which questions were
            // already answered yes.
            var result = new ValidateResult { Answers = baseParamValidate.Answers };
            var errors = new List<ValidationResult>();
            // With true, every validation attribute is checked, not just Required. The bool result
            // is not needed because the errors are read from the list.
            Validator.TryValidateObject(item, new ValidationContext(item), errors, true);
            result.Errors.AddRange(errors.Select(x => x.ErrorMessage));
            return result;
        }

        /// <summary>
        /// Add: a new item of the user's inspectorate; edit and delete: the stored one. Add and edit
        /// take the incoming value-type and string properties, but for Id and Inspectorate_Id.
        /// </summary>
        protected virtual PrepareItemResult<T> GetNewItemWithMapping(T jsonItem, ExecuteType executeType, QueryParamDeserialize queryParamDeserialize)
        {
            // An add builds a fresh item through the create factory with a null param, which also
            // sets the user's inspectorate. An edit or a delete reloads the stored item by the
            // incoming Id.
            var result = new PrepareItemResult<T>
                {
                    Item = executeType == ExecuteType.add ? GetCreateItemStrategyFactory(null).GetItem() : GetById(jsonItem.Id)
                };
            // For an add this happens only if the creation strategy returns null.
            if (result.Item == null)
            {
                result.Errors.Add("Запись не найдена");
                return result;
            }
            if (executeType != ExecuteType.delete)
            {
                // Reference and collection properties are skipped, so the stored item keeps its
                // loaded children and parent references. Id and Inspectorate_Id are never taken
                // from the input, so the rights check sees the stored or assigned inspectorate.
                foreach (var property in typeof(T).GetProperties().Where(x => x.CanWrite && x.Name != "Id" && x.Name != "Inspectorate_Id"
                    && (x.PropertyType.IsValueType || x.PropertyType == typeof(string))))
                {
                    // Nullable properties are value types and are copied too. For example, a null
                    // BirthDate in the input clears a stored BirthDate.
                    property.SetValue(result.Item, property.GetValue(jsonItem));
                }
            }
            result.IsSuccessPrepare = true;
            return result;
        }

        /// <summary>
        /// Returns IsSuccess true only after the write step. For an add written at once, Id is the
        /// key returned by the insert.
        /// </summary>
        public ResultSave SaveWithPrepareItem(T jsonItem, ExecuteType executeType, QueryParamDeserialize queryParamDeserialize, BaseParamValidate baseParamValidate)
        {
            var result = new ResultSave();
            var prepare = GetNewItemWithMapping(jsonItem, executeType, queryParamDeserialize);
            long? itemInspectorate_Id;
            if (!prepare.IsSuccessPrepare)
            {
                result.Errors.AddRange(prepare.Errors);
            }
            else if (!checkRightItem.CheckInspectorateCRUDRights(CurrentUserInspector, prepare.Item, out itemInspectorate_Id))
            {
                // Reached only after a successful prepare. Deletes are checked too, against the
                // stored item's inspectorate.
                result.AddError(checkRightItem.GetErrorMessage());
            }
            else if (executeType != ExecuteType.delete)
            {
                // Deletes never reach this point, so a stored item is removed without attribute
                // validation.
                result.Merge(IsValidate(prepare.Item, baseParamValidate));
            }
            // Any error or any open question stops the save. For example, one question without a
            // matching yes answer leaves IsValidate false.
            if (!result.IsValidate)
            {
                // If either staging flag is set, no rollback happens here, and the state of the
                // unit of work stays with the caller.
                if (!IsChangeWithoutSave && !IsDeleteWithoutSave)
                {
                    uow.Rollback();
                }
                return result;
            }
            if (executeType == ExecuteType.delete)
            {
                Delete(prepare.Item);
            }
            else
            {
                Save(prepare.Item);
            }
            result.IsSuccess = true;
            result.Id = prepare.Item.Id;
            return result;
        }

        public void Save(T item)
        {
            Write(() => GetCRUDDAO().Save(item), IsChangeWithoutSave);
        }

        public void Delete(T item)
        {
            Write(() => GetCRUDDAO().Delete(item), IsDeleteWithoutSave);
        }

        /// <summary>
        /// The commit follows the write, so an exception from the DAO skips the commit.
        /// </summary>
        private void Write(Action write, bool withoutSave)
        {
            if (withoutSave)
            {
                uow.Stage(write);
            }
            else
            {
                write();
                uow.Commit();
            }
        }
    }
}
