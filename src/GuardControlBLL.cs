/*
 * Provides CRUD logic for GuardControl records and creates them in bulk from person records. The
 * person-view logic is created lazily and shared with the create strategy factory.
 * CreateManyGuardControls reads each person by id and copies the name, plus the birth date for
 * physical persons or the INN otherwise. It also sets the current user's inspectorate and the
 * shared note on each record. SaveGuardControls then writes the records as one batch.
 */
using System.Collections.Generic;
using System.Linq;
using IS.GTNExpert.BLL.NSI;
using IS.GTNExpert.BLL.NSI.Interface;
using IS.GTNExpert.BLL.Stealing.CreateStrategy.GuardControlStrategy;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.BLL.Common;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.BLL.Param;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.Platform.DAL.Common;


namespace IS.GTNExpert.BLL.Stealing
{
    public class GuardControlBLL : AbstractCRUDBLL<GuardControl, BaseQueryParam>
    {
        /// <summary>
        /// This is the backing field for PersonViewBLL and stays null until the property is first
        /// read.
        /// </summary>
        private IPersonViewBLL personViewBLL;

        public GuardControlBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {
        }

        protected override IAbstractGetAllDAO GetAllDAO()
        {
            return GetDAOFactory().GetDAO<GuardControlViewNewDAO, IAbstractGetAllDAO>();
        }

        public override IAbstractDAO<GuardControl> GetCRUDDAO()
        {
            return GetDAOFactory().GetDAO<GuardControlDAO, IAbstractDAO<GuardControl>>();
        }

        protected override SortingValue DefaultSortGetAll()
        {
            return new SortingValue("Name", OrderType.Ascending);
        }

        /// <summary>
        /// This is virtual so a derived class can supply another person-view BLL. The default is
        /// built on first use and reused for the life of this object.
        /// </summary>
        public virtual IPersonViewBLL PersonViewBLL
        {
            get { return personViewBLL ?? (personViewBLL = new PersonViewBLL(_userRights, uow)); }
        }
        protected override IGetItemForCreateStrategyFactory<GuardControl> GetCreateItemStrategyFactory(ICreateParam param)
        {
            return new GuardControlGetItemForCreateStrategyFactory(uow, param, CurrentUserInspector, CurrentUserInspectorate, PersonViewBLL);
        }

        public override ValidateResult IsValidate(GuardControl item, BaseParamValidate baseParamValidate)
        {
            var result = base.IsValidate(item, baseParamValidate);

            // For a physical person this message is added whenever base validation fails, whatever
            // the cause.
            if (item.IsPhysicalPerson && !result.IsValidate)
            {
                result.AddError("Поля Фамилия и Имя обязательны для заполнения");
            }

            return result;
        }

        public ResultSave CreateManyGuardControls(List<long> listIds, string noteForAll)
        {
            var listGuard = new List<GuardControl>();

            // The id list must not be empty, because SaveGuardControls calls Last(), which throws
            // InvalidOperationException on an empty list.
            foreach (long id in listIds)
            {
                PersonView item = PersonViewBLL.GetByIdForOperationPersonForm(id);
                var gc = new GuardControl();

                if (item.IsPhysical)
                {
                    gc.IsPhysicalPerson = true;
                    gc.BirthDate = item.BirthDate;
                }
                else
                {
                    gc.INN = item.Inn;
                }

                gc.Name = item.Name;
                // The inspectorate comes from the current user, not from the person record.
                gc.Inspectorate_Id = CurrentUserInspector.Inspectorate_Id;
                gc.Note = noteForAll;
                listGuard.Add(gc);
            }
                return SaveGuardControls(listGuard);
        }

        /// <summary>
        /// All items but the last are staged without saving, and the last one triggers the single
        /// save, so the batch is written together. The first failure drops the batch and is returned.
        /// </summary>
        private ResultSave SaveGuardControls(List<GuardControl> guardControlList)
        {
            IsChangeWithoutSave = true;
            var result = new ResultSave();
            GuardControl last = guardControlList.Last();

            foreach (GuardControl item in guardControlList)
            {
                if (item == last)
                {
                    IsChangeWithoutSave = false;
                }
                // Each item goes through the full prepare, validate and save path as an add, with
                // an empty query string and default validation parameters.
                result = SaveWithPrepareItem(item, ExecuteType.add, new QueryParamDeserialize(string.Empty), new BaseParamValidate());
                if (!result.IsSuccess)
                {
                    // The flag is reset before the rollback so that later calls on this BLL save
                    // normally. The rollback discards the items staged earlier in the loop.
                    IsChangeWithoutSave = false;
                    uow.Rollback();
                    return result;
                }
            }

            return result;
        }
    }
}
