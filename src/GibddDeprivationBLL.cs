/*
 * Provides CRUD logic for GibddDeprivation records and their child GibddDeprivationArticle list.
 * Lists are read through a view DAO sorted by inspectorate code, while saves go through the table
 * DAO. On any preparation other than delete, the stored articles are reconciled against the
 * incoming list through an article BLL flagged to delete and change without saving. Validation
 * checks the names and the date order, and asks for confirmation when the article month counts do
 * not add up. It then merges each article's own validation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.GTNExpert.BLL.Stealing.CreateStrategy.GibddDeprivationStrategy;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.BLL.Common;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.GTNExpert.Platform.BLL.Infrastructure;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.BLL.Interface;
using IS.GTNExpert.Platform.BLL.Param;
using IS.GTNExpert.Platform.BLL.Security;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.Platform.DAL.Common;


namespace IS.GTNExpert.BLL.Stealing
{
    public class GibddDeprivationBLL : AbstractCRUDBLL<GibddDeprivation, GibddDeprivationByPersonQueryParam>
    {
        /// <summary>
        /// This identifies the month-sum mismatch question. The article BLL uses 100 for its own
        /// question.
        /// </summary>
        private const byte countMonthDeprivation = 1;
        public GibddDeprivationBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {
        }
        protected override IAbstractGetAllDAO GetAllDAO()
        {
            return GetDAOFactory().GetDAO<GibddDeprivationViewNewDAO, IAbstractGetAllDAO>();
        }

        protected override SortingValue DefaultSortGetAll()
        {
            return new SortingValue("InspectorateCode", OrderType.Ascending);
        }

        public override IAbstractDAO<GibddDeprivation> GetCRUDDAO()
        {
            return GetDAOFactory().GetDAO<GibddDeprivationDAO, IAbstractDAO<GibddDeprivation>>();
        }

        /// <summary>
        /// This is virtual, so a derived class can supply another article BLL. Preparation and
        /// validation both call it, and each call builds a new instance.
        /// </summary>
        protected virtual IAbstractCRUDBLL<GibddDeprivationArticle> GetGibddDeprivationArticleBLL()
        {
            return new GibddDeprivationArticleBLL(_userRights, uow);
        }

        protected override PrepareItemResult<GibddDeprivation> GetNewItemWithMapping(GibddDeprivation jsonItem, ExecuteType executeType, QueryParamDeserialize queryParamDeserialize)
        {
            var result = base.GetNewItemWithMapping(jsonItem, executeType, queryParamDeserialize);

            if (result.IsSuccessPrepare && executeType != ExecuteType.delete)
            {
                IAbstractCRUDBLL<GibddDeprivationArticle> gibddDeprivationArticleBLL = GetGibddDeprivationArticleBLL();
                // Both flags are set before any child change is made, so that the article BLL's
                // deletes and edits run in the shared unit of work without their own save.
                gibddDeprivationArticleBLL.IsDeleteWithoutSave = true;
                gibddDeprivationArticleBLL.IsChangeWithoutSave = true;
                var deleteArticles = new List<GibddDeprivationArticle>();
                var addOrEditList = new List<GibddDeprivationArticle>();

                // Stored articles whose Id is not in the incoming list go to the delete list. For
                // example, stored Ids 5 and 6 with incoming Ids 6 and 0 give a delete list of [5].
                deleteArticles.AddRange(result.Item.GibddDeprivationArticle.Where(x => !jsonItem.GibddDeprivationArticle.Any(y => y.Id == x.Id)).ToList());

                // Incoming articles are listed first, including new ones with Id 0, so their
                // values win over stored copies with the same Id.
                addOrEditList.AddRange(jsonItem.GibddDeprivationArticle.ToList());
                // Stored articles that are neither deleted nor already listed by Id are appended.
                addOrEditList.AddRange(result.Item.GibddDeprivationArticle.Where(x => !deleteArticles.Any(y => y.Id == x.Id) && !addOrEditList.Any(y => y.Id == x.Id)).ToList());
                var changeChildList = new ChangeChildListInDomainObject<GibddDeprivationArticle, GibddDeprivation>(addOrEditList, deleteArticles.Select(x => x.Id).ToList(), gibddDeprivationArticleBLL, queryParamDeserialize);

                // ChangeChildren receives the prepared item's current children and the name of the
                // back-reference property, GibddDeprivation.
                changeChildList.ChangeChildren(result, result.Item.GibddDeprivationArticle, "GibddDeprivation");
            }

            return result;
        }

        public override ValidateResult IsValidate(GibddDeprivation item, BaseParamValidate baseParamValidate)
        {
            var result = base.IsValidate(item, baseParamValidate);

            if (string.IsNullOrWhiteSpace(item.Surname))
            {
                result.AddError("Фамилия обязательна для заполнения");
            }
            if (string.IsNullOrWhiteSpace(item.Firstname))
            {
                result.AddError("Имя обязательно для заполнения");
            }
            // Equal dates pass; only an end date earlier than the activation date is an error.
            if (item.ActivateDate > item.EndDate)
            {
                result.AddError("Дата окончания срока не может быть меньше даты вступления в силу постановления");
            }

            // Sum skips articles whose count is null. For example, a total of 12 with articles of
            // 6, null and 4 sums to 10, so the user is asked. A null total never triggers the
            // question.
            if (item.DeprivationMonthCount != null && item.GibddDeprivationArticle != null &&
                item.DeprivationMonthCount != item.GibddDeprivationArticle.Sum(x => x.DeprivationMonthCount))
            {
                var question = new QuestionMessage(countMonthDeprivation,
                                                   "Сумма сроков лишения по статьям не совпадает с суммарным сроком лишения!" + Environment.NewLine + "Продолжить?",
                                                   false,
                                                   "Validate",
                                                   MessageTypeIcon.Warning,
                                                   true,
                                                   false);

                ValidateResultCheckQuery.IsTrueAnswerOrAddQuestion(result, question);
            }
            IAbstractCRUDBLL<GibddDeprivationArticle> gibddDeprivationArticleBLL = GetGibddDeprivationArticleBLL();
            // Each article's errors and questions go into the parent's result, so the
            // empty-article question can also appear when the parent is validated.
            foreach (GibddDeprivationArticle article in item.GibddDeprivationArticle)
            {
                result.Merge(gibddDeprivationArticleBLL.IsValidate(article, baseParamValidate));
            }
            return result;
        }

        protected override IGetItemForCreateStrategyFactory<GibddDeprivation> GetCreateItemStrategyFactory(ICreateParam param)
        {
            // The factory receives the current user's inspector and inspectorate along with the
            // create parameter.
            return new GibddDeprivationGetItemForCreateStrategyFactory(uow, param, CurrentUserInspector, CurrentUserInspectorate);
        }
    }
}
