/*
 * Demo run against one database. It seeds an inspectorate, a physical person and a non-physical
 * person with raw inserts and commits them. Then, acting as an inspector of that inspectorate, it
 * saves a deprivation with two articles, puts both persons under guard control, and prints the
 * stored lists and one DTO. Each step reuses the same unit of work.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IS.GTNExpert.BLL.Stealing.CreatePram;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.BLL.Param;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.BLL.Stealing.Example
{
    public static class Program
    {
        public static void Main()
        {
            // The connection string comes from the STEALING_DB environment variable, otherwise
            // from a local default. The using block disposes the unit of work after the last step.
            using (var uow = new UnitOfWorkBase(Environment.GetEnvironmentVariable("STEALING_DB")
                ?? "Host=localhost;Username=postgres;Password=postgres;Database=stealing"))
            {
                // Each insert returns the new key through ExecuteScalar. The unboxing cast to long
                // throws InvalidCastException if the key column is not a 64-bit integer.
                var inspectorate = new Inspectorate { Id = (long)uow.CreateCommand("insert into \"Inspectorate\" (\"Code\", \"Name\") values (@p0, @p1) returning \"Id\"", "77", "ОГИБДД").ExecuteScalar() };
                long personId = (long)uow.CreateCommand("insert into \"Person\" (\"IsPhysical\", \"Surname\", \"Firstname\", \"Middlename\", \"BirthDate\") values (true, @p0, @p1, @p2, @p3) returning \"Id\"",
                    "Иванов", "Иван", "Иванович", new DateTime(1985, 4, 12)).ExecuteScalar();
                long companyId = (long)uow.CreateCommand("insert into \"Person\" (\"IsPhysical\", \"Name\", \"Inn\") values (false, @p0, @p1) returning \"Id\"", "ООО Вектор", "7701234567").ExecuteScalar();
                // The seed rows are committed before any BLL call. A failed SaveWithPrepareItem
                // rolls back the unit of work when no staging flag is set, and this keeps the
                // seeds from being rolled back with it.
                uow.Commit();
                // There is one rights entry, because the BLLs read only the first one. Its
                // inspector belongs to the seeded inspectorate, so new items get that
                // Inspectorate_Id and BaseValidateRightItem accepts them.
                var rights = new List<UserRights> { new UserRights { Inspector = new Inspector { Inspectorate = inspectorate } } };

                var deprivationBLL = new GibddDeprivationBLL(rights, uow);
                var deprivation = deprivationBLL.GetNew(new GibddDeprivationCreateParam { Person_Id = personId.ToString() });
                deprivation.ActivateDate = new DateTime(2026, 1, 15);
                deprivation.EndDate = new DateTime(2027, 7, 15);
                deprivation.DeprivationMonthCount = 18;
                // The article month counts, 12 and 6, add up to the 18 months set on the
                // deprivation.
                deprivation.GibddDeprivationArticle.Add(new GibddDeprivationArticle { Part = "1", Article = "12.8", DeprivationMonthCount = 12 });
                deprivation.GibddDeprivationArticle.Add(new GibddDeprivationArticle { Part = "2", Article = "12.26", DeprivationMonthCount = 6 });
                // No answers are passed, so any question raised during validation makes the save
                // fail with IsSuccess false.
                var saved = deprivationBLL.SaveWithPrepareItem(deprivation, ExecuteType.add, new QueryParamDeserialize(string.Empty), new BaseParamValidate());
                Console.WriteLine("Лишение " + saved.Id + " сохранено: " + saved.IsSuccess);
                // The query parameter leaves Sorting null, so GetAll falls back to the BLL's
                // default sort.
                Print(deprivationBLL.GetAll(new GibddDeprivationByPersonQueryParam()));

                var guardControlDTOBLL = new GuardControlDTOBLL(rights, uow);
                var many = guardControlDTOBLL.CreateManyGuardControls(new List<long> { personId, companyId }, "Проверка");
                Console.WriteLine("На контроль поставлены: " + many.IsSuccess);
                var list = new GuardControlBLL(rights, uow).GetAll(new BaseQueryParam());
                Print(list);
                // This throws if the list came back empty. The Id cell is unboxed as a long.
                var dto = guardControlDTOBLL.GetById((long)list.Rows[0]["Id"]);
                Console.WriteLine("DTO: " + dto.Surname + " / " + dto.Firstname + " / " + dto.Middlename + " / " + dto.Name + " / " + dto.INN);
            }
        }

        /// <summary>
        /// Writes each row's cells joined by " | " after two spaces. Database nulls arrive as
        /// DBNull and print as empty text.
        /// </summary>
        private static void Print(DataTable table)
        {
            foreach (DataRow row in table.Rows)
            {
                Console.WriteLine("  " + string.Join(" | ", row.ItemArray));
            }
        }
    }
}
