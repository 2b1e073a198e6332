using System.Data.Common;
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Platform.DAL.Common
{
    /// <summary>
    /// Registry persons: a PhysicalPerson where IsPhysical, else a Person.
    /// </summary>
    public class PersonDAOPlatform : AbstractDAO<Person>
    {
        public PersonDAOPlatform(UnitOfWorkBase uow) : base(uow) { }

        protected override Person Create(DbDataReader reader)
        {
            return (bool)reader["IsPhysical"] ? new PhysicalPerson() : new Person();
        }
    }
}
