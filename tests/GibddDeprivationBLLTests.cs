/*
 * Tests the deprivation business layer against the database. It covers building a new record from
 * a registry person, validating and saving with child articles, questions that must be answered
 * yes before a save goes through, deletion together with articles, and the default list order.
 * Deprivation builds a record whose total term is the sum of its article terms, and Stored rereads
 * committed data on a second connection.
 */
using System;
using System.Data;
using System.Linq;
using IS.GTNExpert.BLL.Stealing.CreatePram;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.Platform.BLL.Common;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.BLL.Param;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using Xunit;

namespace IS.GTNExpert.BLL.Stealing.Tests
{
    public class GibddDeprivationBLLTests : DbTest
    {
        private ResultSave Save(GibddDeprivation item, ExecuteType executeType, BaseParamValidate paramValidate = null)
        {
            return new GibddDeprivationBLL(rights, uow).SaveWithPrepareItem(item, executeType, query, paramValidate ?? new BaseParamValidate());
        }

        /// <summary>
        /// Article i gets Part "1" and Article "12.(i+1)". For example, terms 12 and 6 give
        /// articles 12.1 (12 months) and 12.2 (6 months) with a total of 18. Sum skips nulls, so
        /// terms 12 and null total 12.
        /// </summary>
        private static GibddDeprivation Deprivation(params int?[] terms)
        {
            return new GibddDeprivation
                {
                    Surname = "Иванов", Firstname = "Иван", ActivateDate = new DateTime(2026, 1, 1), EndDate = new DateTime(2027, 1, 1),
                    DeprivationMonthCount = terms.Sum(),
                    GibddDeprivationArticle = terms.Select((x, i) => new GibddDeprivationArticle { Part = "1", Article = "12." + (i + 1), DeprivationMonthCount = x }).ToList()
                };
        }

        private GibddDeprivation Stored(long id)
        {
            return Reread(u => new GibddDeprivationBLL(rights, u).GetById(id));
        }

        [Fact]
        public void GetNew_CopiesPhysicalPerson()
        {
            // Person_Id is a string, so the inserted person id is passed as text.
            var item = new GibddDeprivationBLL(rights, uow).GetNew(new GibddDeprivationCreateParam { Person_Id = Physical("Сидоров").ToString() });

            // The name parts and birth date come from the registry row, and the inspectorate
            // matches the one in the user's rights.
            Assert.Equal(("Сидоров", "Иван", "Петрович", new DateTime(1980, 5, 1), inspectorateId), (item.Surname, item.Firstname, item.Middlename, item.BirthDate.Value, item.Inspectorate_Id.Value));
        }

        [Fact]
        public void GetNew_RefusesLegalEntityMissingPersonAndNonNumericId_EmptyWithoutPerson()
        {
            var bll = new GibddDeprivationBLL(rights, uow);
            // Captures the message of the exception GetNew throws for an id; Assert.Throws
            // requires the exact type Exception, not a subtype.
            Func<string, string> error = id => Assert.Throws<Exception>(() => bll.GetNew(new GibddDeprivationCreateParam { Person_Id = id })).Message;

            Assert.StartsWith("Выбрано юридическое лицо!", error(Company("ООО Ромашка").ToString()));
            // An id with no registry row gives the same legal-entity message as a real company.
            Assert.StartsWith("Выбрано юридическое лицо!", error("999999999"));
            Assert.Equal("Невозможно привести PersonId к заданному типу", error("12a"));
            // Without a person id the record stays empty but still gets the user's inspectorate.
            var empty = bll.GetNew(new GibddDeprivationCreateParam());
            Assert.Equal((null, inspectorateId), (empty.Surname, empty.Inspectorate_Id.Value));
        }

        [Fact]
        public void SaveWithPrepareItem_WritesArticlesAndSyncsThemOnEdit()
        {
            var added = Save(Deprivation(12, 6), ExecuteType.add);
            var stored = Stored(added.Id);
            Assert.Equal(new[] { "12.1", "12.2" }, stored.GibddDeprivationArticle.Select(x => x.Article));

            stored.Surname = "Петров";
            stored.GibddDeprivationArticle[0].DeprivationMonthCount = 10;
            // Removing the second article and adding a new one checks that an edit deletes the
            // dropped child and inserts the new one.
            stored.GibddDeprivationArticle.RemoveAt(1);
            stored.GibddDeprivationArticle.Add(new GibddDeprivationArticle { Part = "2", Article = "12.3", DeprivationMonthCount = 8 });
            Assert.True(Save(stored, ExecuteType.edit).IsSuccess);

            var edited = Stored(added.Id);
            Assert.Equal("Петров", edited.Surname);
            // Expected result: the kept article with its new term of 10, plus the new 12.3;
            // article 12.2 is gone.
            Assert.Equal(new[] { "12.1:10", "12.3:8" }, edited.GibddDeprivationArticle.Select(x => x.Article + ":" + x.DeprivationMonthCount));
        }

        [Fact]
        public void SaveWithPrepareItem_RefusesInvalidRecordAndDropsItsArticles()
        {
            var item = Deprivation(12);
            item.Surname = " ";
            item.Firstname = null;
            // An end date earlier than the activation date gives the third error.
            item.EndDate = new DateTime(2025, 1, 1);

            var result = Save(item, ExecuteType.add);

            Assert.False(result.IsSuccess);
            // All three errors come back together, in this order.
            Assert.Equal(new[] { "Фамилия обязательна для заполнения", "Имя обязательно для заполнения", "Дата окончания срока не может быть меньше даты вступления в силу постановления" }, result.Errors);
            // A following valid add on the same unit of work succeeds, which checks that the
            // refused record left nothing pending.
            Assert.True(Save(Deprivation(6), ExecuteType.add).IsSuccess);
        }

        [Fact]
        public void SaveWithPrepareItem_AsksTermAndEmptyArticleQuestionsUntilAnsweredYes()
        {
            var item = Deprivation(12, null);
            // A total of 18 against an article sum of 12 raises question 1. The second article,
            // left with no part, article or term, raises question 100.
            item.DeprivationMonthCount = 18;
            item.GibddDeprivationArticle[1].Part = item.GibddDeprivationArticle[1].Article = null;

            var asked = Save(item, ExecuteType.add);
            Assert.Equal(new byte[] { 1, 100 }, asked.Questions.Select(x => x.Id));
            // Answering yes to question 1 leaves only question 100 asked.
            asked.Questions[0].Answer = true;
            var partly = Save(item, ExecuteType.add, new BaseParamValidate { Answers = asked.Questions });
            Assert.Equal(new byte[] { 100 }, partly.Questions.Select(x => x.Id));

            asked.Questions[1].Answer = true;
            // With both questions answered yes the record saves, and the blank article is kept
            // too.
            var saved = Save(item, ExecuteType.add, new BaseParamValidate { Answers = asked.Questions });
            Assert.True(saved.IsSuccess);
            Assert.Equal(2, Stored(saved.Id).GibddDeprivationArticle.Count);
        }

        [Fact]
        public void SaveWithPrepareItem_DeletesRecordWithArticles()
        {
            var id = Save(Deprivation(12, 6), ExecuteType.add).Id;

            // A delete needs only the id; afterwards the record and both of its articles are gone.
            Assert.True(Save(new GibddDeprivation { Id = id }, ExecuteType.delete).IsSuccess);

            Assert.Null(Stored(id));
        }

        [Fact]
        public void GetAll_SortsByInspectorateCodeUnlessParameterSorts()
        {
            var first = Save(Deprivation(12), ExecuteType.add).Id;
            // The second record belongs to a new inspectorate with code 10, which sorts before the
            // user's code 50.
            var second = new GibddDeprivationBLL(Rights(Inspectorate("10")), uow).SaveWithPrepareItem(Deprivation(12), ExecuteType.add, query, new BaseParamValidate()).Id;
            // Lists through a second connection and keeps only the two ids made here, because the
            // shared database holds rows from other tests.
            Func<GibddDeprivationByPersonQueryParam, long[]> ids = param => Reread(u => new GibddDeprivationBLL(rights, u).GetAll(param))
                .Rows.Cast<DataRow>().Select(x => (long)x["Id"]).Where(x => x == first || x == second).ToArray();

            // The default order puts code 10 first; an explicit Id ascending sort puts the earlier
            // insert first.
            Assert.Equal(new[] { second, first }, ids(new GibddDeprivationByPersonQueryParam()));
            Assert.Equal(new[] { first, second }, ids(new GibddDeprivationByPersonQueryParam { Sorting = new SortingValue("Id", OrderType.Ascending) }));
        }
    }
}
