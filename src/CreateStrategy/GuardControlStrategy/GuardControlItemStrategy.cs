using System;
using IS.GTNExpert.BLL.NSI.Interface;
using IS.GTNExpert.BLL.Stealing.CreatePram;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.Strategies;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.BLL.Stealing.CreateStrategy.GuardControlStrategy
{
    /// <summary>
    /// Класс Item-стратегий для создания объекта Надзор и контроль
    /// </summary>
    public class GuardControlItemStrategy : DefaultItemStrategy<GuardControl>
    {
        /// <summary>
        /// BLL класс для работы с представлением Person
        /// </summary>
        protected IPersonViewBLL personViewBLL;

        /// <summary>
        /// Конструктор базового класса для Item-стратегий для создания объекта Надзор и
        /// контроль
        /// </summary>
        /// <param name="uow">UnitOfWorkBase</param>
        /// <param name="createParam">ICreateParam</param>
        /// <param name="personViewBLL">IPersonViewBLL</param>
        public GuardControlItemStrategy(
            UnitOfWorkBase uow
            , ICreateParam createParam
            , IPersonViewBLL personViewBLL)
            : base(uow, createParam) { this.personViewBLL = personViewBLL; }

        /// <summary>
        /// Получение объекта Надзор и контроль
        /// </summary>
        /// <returns>Надзор и контроль</returns>
        public override GuardControl Get()
        {
            // The checks run before base.Get() so a wrong parameter type or a missing id fails
            // without building a record.
            if (!(createParam is GuardControlCreateParam))
                throw new Exception("createParam не является типом GuardControlCreateParam");

            var param = (GuardControlCreateParam)createParam;

            if (string.IsNullOrWhiteSpace(param.PersonId))
                throw new Exception("Отствует идентификатор лица");

            var item = base.Get();

            long personId;
            // A non-numeric id such as "12a" is rejected here; "0042" parses as 42.
            if (long.TryParse(param.PersonId, out personId))
            {
                var personView = personViewBLL.GetById(personId);

                item.Name = personView.Name;

                // Legal entities get only the tax number, natural persons only the birth date; the
                // name is copied for both.
                if (personView.IsPhysical)
                {
                    // This is set only in the physical branch, so for a legal entity the flag
                    // keeps whatever base.Get() produced.
                    item.IsPhysicalPerson = personView.IsPhysical;
                    item.BirthDate = personView.BirthDate;
                }
                else
                {
                    item.INN = personView.Inn;
                }
            }
            else throw new Exception("Невозможно привести PersonId к заданному типу");
            
            return item;
        }
    }
}
