/*
 * Builds a GibddDeprivation item pre-filled with the name and birth date of a physical person
 * whose id arrives as a string in the create parameter. The factory picks this strategy only when
 * that id is non-blank. Get takes the base default item, parses the id as a long, loads the person
 * through the DAO factory and copies four fields onto the item.
 */
using System;
using IS.GTNExpert.BLL.Stealing.CreatePram;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.Strategies;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.BLL.Stealing.CreateStrategy.GibddDeprivationStrategy
{
    /// <summary>
    /// стратегия создания GibddDeprivation c указанием персоны
    /// </summary>
    public class PersonItemStrategy : DefaultItemStrategy<GibddDeprivation>
    {
        /// <summary>
        /// стратегия создания сущности Deprivation
        /// </summary>
        /// <param name="uow"></param>
        /// <param name="createParam"></param>
        public PersonItemStrategy(UnitOfWorkBase uow, ICreateParam createParam) : base(uow, createParam) { }

        /// <summary>
        /// создание сущности
        /// </summary>
        /// <returns></returns>
        public override GibddDeprivation Get()
        {
            // The constructor is public, so the factory's check is repeated here: a wrong
            // parameter type or a blank id throws before any item is made.
            if (!(createParam is GibddDeprivationCreateParam) || string.IsNullOrWhiteSpace(((GibddDeprivationCreateParam)createParam).Person_Id))
                throw new Exception("Отствует идентификатор лица для добавления лишения по материалам ГИБДД");

            var item = base.Get();

            long personId;
            // Text that is not a valid long, such as "12a" or a number too large, falls to the
            // final exception.
            if (long.TryParse(((GibddDeprivationCreateParam)createParam).Person_Id, out personId))
            {
                var person = GetDAOFactory().GetDAO<PersonDAOPlatform, IAbstractDAO<Person>>().GetById(personId);
                // A null from GetById also fails this type test, so it throws the same exception
                // as a non-physical person.
                if (person is PhysicalPerson)
                {
                    var physPerson = person as PhysicalPerson;
                    item.Surname = physPerson.Surname;
                    item.Firstname = physPerson.Firstname;
                    item.Middlename = physPerson.Middlename;
                    item.BirthDate = physPerson.BirthDate;
                }
                else throw new Exception("Выбрано юридическое лицо! Необходимо выбрать физическое лицо!");
            }
            else throw new Exception("Невозможно привести PersonId к заданному типу");

            return item;
        }
    }
}
