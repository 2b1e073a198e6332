/*
 * Reads every row of one database view into a DataTable, ordered by a column the caller picks,
 * through the shared unit of work's transaction.
 */
using System.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;

namespace IS.GTNExpert.Platform.DAL.Common
{
    public abstract class AbstractGetAllDAO : IAbstractGetAllDAO
    {
        protected UnitOfWorkBase uow;
        private readonly string view;

        protected AbstractGetAllDAO(UnitOfWorkBase uow, string view)
        {
            this.uow = uow;
            this.view = view;
        }

        public DataTable GetAll(SortingValue sorting)
        {
            var table = new DataTable();
            // Names are double-quoted so PostgreSQL keeps their case. For example, view "V" with
            // field "Name" and Descending gives: select * from "V" order by "Name" desc.
            string sql = "select * from \"" + view + "\" order by \"" + sorting.Field + "\"" + (sorting.Order == OrderType.Descending ? " desc" : "");
            using (var reader = uow.CreateCommand(sql).ExecuteReader())
            {
                table.Load(reader);
            }
            return table;
        }
    }
}
