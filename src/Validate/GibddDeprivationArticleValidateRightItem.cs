/*
 * Checks rights for GibddDeprivationArticle items. Any other object is rejected with an exception.
 * For an article, the base inspectorate check runs against the parent GibddDeprivation, so an
 * article's rights follow those of its deprivation.
 */
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.BLL.Interface;
using IS.GTNExpert.Platform.BLL.Validate;
using IS.GTNExpert.Platform.Core.Data;
using System;

namespace IS.GTNExpert.BLL.Stealing.Validate
{
    public class GibddDeprivationArticleValidateRightItem : ICheckRightItem
    {
        public string GetErrorMessage()
        {
            return "Отсутствуют права за записи статьи лишения по ГИБДД.";
        }

        public bool CheckInspectorateCRUDRights<T>(Inspector inspector, T item, out long? itemInspectorate_Id)
        {
            // The out value starts as null, and the base check overwrites it for a valid article.
            itemInspectorate_Id = null;
            var gibddDeprivationArticle = item as GibddDeprivationArticle;

            if (gibddDeprivationArticle == null)
            {
                throw new Exception("Объект для проверки прав не является статьей \"Лишение по материалам ГИБДД\"");
            }

            return new BaseValidateRightItem().CheckInspectorateCRUDRights(inspector, gibddDeprivationArticle.GibddDeprivation, out itemInspectorate_Id);
        }
    }
}
