/*
 * Tests saving single deprivation articles through the article business layer. A parent
 * deprivation with one article is created first. Articles are then added, edited and deleted under
 * it, and a user of another inspectorate is refused. Stored reads back through a second
 * connection.
 */
using System.Linq;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.BLL.Common;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.BLL.Param;
using Xunit;

namespace IS.GTNExpert.BLL.Stealing.Tests
{
    public class GibddDeprivationArticleBLLTests : DbTest
    {
        private GibddDeprivation Parent()
        {
            var parent = new GibddDeprivation { Surname = "Иванов", Firstname = "Иван", DeprivationMonthCount = 12 };
            parent.GibddDeprivationArticle.Add(new GibddDeprivationArticle { Article = "12.8", DeprivationMonthCount = 12 });
            // The parent is saved and then reloaded by id, so its article list carries the stored
            // ids.
            var id = new GibddDeprivationBLL(rights, uow).SaveWithPrepareItem(parent, ExecuteType.add, query, new BaseParamValidate()).Id;
            return new GibddDeprivationBLL(rights, uow).GetById(id);
        }

        private ResultSave Save(GibddDeprivationArticle article, ExecuteType executeType, long inspectorate_Id)
        {
            return new GibddDeprivationArticleBLL(Rights(inspectorate_Id), uow).SaveWithPrepareItem(article, executeType, query, new BaseParamValidate());
        }

        private GibddDeprivationArticle Stored(long id)
        {
            return Reread(u => new GibddDeprivationArticleBLL(rights, u).GetById(id));
        }

        [Fact]
        public void SaveWithPrepareItem_AddsAsksOnEmptyAndDeletesOneArticle()
        {
            var parent = Parent();

            var added = Save(new GibddDeprivationArticle { GibddDeprivation = parent, Part = "1", Article = "12.26", DeprivationMonthCount = 18 }, ExecuteType.add, inspectorateId);
            Assert.Equal((parent.Id, "12.26"), (Stored(added.Id).GibddDeprivation.Id, Stored(added.Id).Article));

            // An edit carrying only the id, with no article text, returns question 100 instead of
            // saving.
            var empty = Save(new GibddDeprivationArticle { Id = added.Id }, ExecuteType.edit, inspectorateId);
            Assert.Equal(new byte[] { 100 }, empty.Questions.Select(x => x.Id));

            // A delete carrying only the id succeeds, and afterwards no stored row remains.
            Assert.True(Save(new GibddDeprivationArticle { Id = added.Id }, ExecuteType.delete, inspectorateId).IsSuccess);
            Assert.Null(Stored(added.Id));
        }

        [Fact]
        public void SaveWithPrepareItem_RefusesUserOfAnotherInspectorate()
        {
            var article = Parent().GibddDeprivationArticle.Single();
            var otherInspectorate = Inspectorate("77");

            foreach (var executeType in new[] { ExecuteType.add, ExecuteType.edit })
            {
                // The add sends id 0 and the edit sends the stored id. Both attach the same
                // parent, and the other inspectorate gets the same rights error for each.
                var result = Save(new GibddDeprivationArticle { Id = executeType == ExecuteType.add ? 0 : article.Id, GibddDeprivation = article.GibddDeprivation, Article = "1" }, executeType, otherInspectorate);
                Assert.Equal(new[] { "Отсутствуют права за записи статьи лишения по ГИБДД." }, result.Errors);
            }
            // The refused edit left the stored article text unchanged.
            Assert.Equal("12.8", Stored(article.Id).Article);
        }
    }
}
