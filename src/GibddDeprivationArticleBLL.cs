/*
 * Provides CRUD logic for GibddDeprivationArticle records, with rights checked by the
 * GibddDeprivationArticleValidateRightItem given to the base constructor. When an article is
 * added, the parent GibddDeprivation reference is copied from the incoming item onto the prepared
 * one. Validation can add a confirmation question when the article's part, month count and article
 * text are all empty.
 */
using System;
using System.Collections.Generic;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.BLL.Common;
using IS.GTNExpert.Platform.BLL.Infrastructure;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.BLL.Interface;
using IS.GTNExpert.Platform.BLL.Param;
using IS.GTNExpert.Platform.BLL.Validate;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.BLL.Stealing.Validate;
using IS.GTNExpert.Platform.Core.Data.Enum;


namespace IS.GTNExpert.BLL.Stealing
{
    public class GibddDeprivationArticleBLL : AbstractCRUDBLL<GibddDeprivationArticle>
    {
        public GibddDeprivationArticleBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow, new GibddDeprivationArticleValidateRightItem())
        { }

        public override IAbstractDAO<GibddDeprivationArticle> GetCRUDDAO()
        {
            return GetDAOFactory().GetDAO<GibddDeprivationArticleDAO, IAbstractDAO<GibddDeprivationArticle>>();
        }

        protected override PrepareItemResult<GibddDeprivationArticle> GetNewItemWithMapping(GibddDeprivationArticle jsonItem, ExecuteType executeType, QueryParamDeserialize queryParamDeserialize)
        {
            var result = base.GetNewItemWithMapping(jsonItem, executeType, queryParamDeserialize);

            // This runs only when base preparation succeeded, the call is an add, and the incoming
            // Id is zero or negative. The parent link is copied here because
            // GibddDeprivationArticleValidateRightItem checks rights against this parent.
            if (executeType == ExecuteType.add && result.IsSuccessPrepare && jsonItem.Id <= 0)
            {
                result.Item.GibddDeprivation = jsonItem.GibddDeprivation;
            }

            return result;
        }

        /// <summary>
        /// This identifies the empty-article question. It differs from the value 1 that
        /// GibddDeprivationBLL uses for its month-sum question.
        /// </summary>
        private const byte emptyArticle = 100;
        public override ValidateResult IsValidate(GibddDeprivationArticle item, BaseParamValidate baseParamValidate)
        {
            var result = base.IsValidate(item, baseParamValidate);

            // The question appears only when all three fields are empty, and a null or zero month
            // count counts as empty. For example, Part "2" with everything else empty skips the
            // question.
            if (string.IsNullOrWhiteSpace(item.Part) && (item.DeprivationMonthCount == null || item.DeprivationMonthCount == 0) && string.IsNullOrWhiteSpace(item.Article))
            {
                var question = new QuestionMessage(emptyArticle,
                                                   "Незаполнены поля статьи." + Environment.NewLine + "Продолжить?",
                                                   false,
                                                   "Validate",
                                                   MessageTypeIcon.Question,
                                                   true,
                                                   false);

                ValidateResultCheckQuery.IsTrueAnswerOrAddQuestion(result, question);
                
            }

            return result;
        }
    }
}
