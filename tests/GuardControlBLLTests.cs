/*
 * Tests the guard control business layer and its DTO variant. It covers building a record from a
 * registry person or company, add, edit and delete with inspectorate checks, listing by name, bulk
 * creation in one commit, and splitting a full name into parts. Listed reads the list over a
 * second connection, filtered to this test's inspectorate because the database is shared.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IS.GTNExpert.BLL.Stealing.CreatePram;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.BLL.Common;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.BLL.Param;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using Xunit;

namespace IS.GTNExpert.BLL.Stealing.Tests
{
    public class GuardControlBLLTests : DbTest
    {
        private ResultSave Save(GuardControl item, ExecuteType executeType, long inspectorate_Id)
        {
            // Rights for the given inspectorate, so a test can act as a user of another one.
            return new GuardControlBLL(Rights(inspectorate_Id), uow).SaveWithPrepareItem(item, executeType, query, new BaseParamValidate());
        }

        private GuardControl Stored(long id)
        {
            return Reread(u => new GuardControlBLL(rights, u).GetById(id));
        }

        private string[] Listed(string column)
        {
            // Keeps only rows of this test's inspectorate, since other tests' rows sit in the same
            // database, and casts the chosen column to string.
            return Reread(u => new GuardControlBLL(rights, u).GetAll(new BaseQueryParam())).Rows.Cast<DataRow>()
                .Where(x => (long)x["Inspectorate_Id"] == inspectorateId).Select(x => (string)x[column]).ToArray();
        }

        [Fact]
        public void GetNew_TakesPhysicalPersonOrCompanyFromRegistry()
        {
            var bll = new GuardControlBLL(rights, uow);
            var person = bll.GetNew(new GuardControlCreateParam { PersonId = Physical("Сидоров").ToString() });
            var company = bll.GetNew(new GuardControlCreateParam { PersonId = Company("ООО Ромашка").ToString() });

            // A physical person's name joins surname, first name and middle name with spaces, and
            // the record has no INN.
            Assert.Equal(("Сидоров Иван Петрович", true, new DateTime(1980, 5, 1), null, inspectorateId), (person.Name, person.IsPhysicalPerson, person.BirthDate.Value, person.INN, person.Inspectorate_Id.Value));
            // A company keeps its registry name and INN and has no birth date.
            Assert.Equal(("ООО Ромашка", false, null, "7701234567"), (company.Name, company.IsPhysicalPerson, company.BirthDate, company.INN));
            // A non-numeric id throws a plain Exception with the conversion message.
            Assert.Equal("Невозможно привести PersonId к заданному типу", Assert.Throws<Exception>(() => bll.GetNew(new GuardControlCreateParam { PersonId = "12a" })).Message);
        }

        [Fact]
        public void SaveWithPrepareItem_AddsEditsAndDeletes()
        {
            // No inspectorate is set on the item; the stored one matches the user's rights.
            var id = Save(new GuardControl { Name = "ООО Ромашка", INN = "7701234567" }, ExecuteType.add, inspectorateId).Id;
            Assert.Equal(("ООО Ромашка", inspectorateId), (Stored(id).Name, Stored(id).Inspectorate_Id.Value));

            // An edit carrying only Id, Name and Note replaces both the name and the note.
            Assert.True(Save(new GuardControl { Id = id, Name = "ООО Лютик", Note = "проверить" }, ExecuteType.edit, inspectorateId).IsSuccess);
            Assert.Equal(("ООО Лютик", "проверить"), (Stored(id).Name, Stored(id).Note));

            Assert.True(Save(new GuardControl { Id = id }, ExecuteType.delete, inspectorateId).IsSuccess);
            Assert.Null(Stored(id));
        }

        [Fact]
        public void SaveWithPrepareItem_RefusesBlankPersonNameAndUserOfAnotherInspectorate()
        {
            // A physical person with a blank name is refused; Contains allows other errors to
            // appear alongside.
            var blank = Save(new GuardControl { IsPhysicalPerson = true, Name = "  " }, ExecuteType.add, inspectorateId);
            Assert.Contains("Поля Фамилия и Имя обязательны для заполнения", blank.Errors);

            var id = Save(new GuardControl { Name = "ООО Ромашка" }, ExecuteType.add, inspectorateId).Id;
            var otherInspectorate = Inspectorate("77");
            // Both the edit and the delete by a user of another inspectorate fail, and the stored
            // name stays.
            Assert.False(Save(new GuardControl { Id = id, Name = "ООО Лютик" }, ExecuteType.edit, otherInspectorate).IsSuccess);
            Assert.False(Save(new GuardControl { Id = id }, ExecuteType.delete, otherInspectorate).IsSuccess);
            Assert.Equal("ООО Ромашка", Stored(id).Name);
        }

        [Fact]
        public void GetAll_SortsByName()
        {
            Save(new GuardControl { Name = "Яковлев" }, ExecuteType.add, inspectorateId);
            Save(new GuardControl { Name = "Абрамов" }, ExecuteType.add, inspectorateId);

            // Inserted out of alphabetical order, the two names are listed alphabetically.
            Assert.Equal(new[] { "Абрамов", "Яковлев" }, Listed("Name"));
        }

        [Fact]
        public void CreateManyGuardControls_PutsEachPersonOnTheListInOneCommit()
        {
            var ids = new List<long> { Physical("Сидоров"), Company("ООО Ромашка") };
            var bll = new GuardControlDTOBLL(rights, uow);

            // A company with an empty name fails the whole batch, and nothing from it is listed,
            // not even the valid person.
            Assert.False(bll.CreateManyGuardControls(new List<long> { Company(""), Physical("Петров") }, "учёт").IsSuccess);
            Assert.Empty(Listed("Name"));
            Assert.True(bll.CreateManyGuardControls(ids, "учёт").IsSuccess);

            // Both entries get the shared note, and the company name sorts before the person's.
            Assert.Equal(new[] { "ООО Ромашка", "Сидоров Иван Петрович" }, Listed("Name"));
            Assert.Equal(new[] { "учёт", "учёт" }, Listed("Note"));
        }

        [Fact]
        public void GuardControlDTOBLL_JoinsNameOnSaveAndSplitsItOnRead()
        {
            var bll = new GuardControlDTOBLL(rights, uow);
            var dto = new GuardControlDTO { IsPhysicalPerson = true, Surname = "Петров", Firstname = "Пётр", Middlename = "Ильич", BirthDate = new DateTime(1975, 3, 2) };

            // The DTO holds the name in parts; saving stores them joined into Name.
            var id = bll.SaveWithPrepareItem(dto, ExecuteType.add, query, new BaseParamValidate()).Id;

            Assert.Equal("Петров Пётр Ильич", Stored(id).Name);
            // Reading back through the DTO layer splits Name into the parts again, and the birth
            // date survives the round trip.
            var read = Reread(u => new GuardControlDTOBLL(rights, u).GetById(id));
            Assert.Equal(("Петров", "Пётр", "Ильич", new DateTime(1975, 3, 2)), (read.Surname, read.Firstname, read.Middlename, read.BirthDate.Value));
            // GetNew on the DTO layer fills the name parts from a registry person.
            var fresh = bll.GetNew(new GuardControlCreateParam { PersonId = Physical("Сидоров").ToString() });
            Assert.Equal(("Сидоров", "Иван", "Петрович"), (fresh.Surname, fresh.Firstname, fresh.Middlename));
        }
    }
}
