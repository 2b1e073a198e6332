/*
 * Builds data access objects by reflection and hands each one the same unit of work, so TDAO needs
 * a public constructor taking that one argument.
 */
using System;

namespace IS.GTNExpert.Platform.DAL.Common
{
    public class DAOFactory
    {
        private readonly UnitOfWorkBase uow;

        public DAOFactory(UnitOfWorkBase uow)
        {
            this.uow = uow;
        }

        public TInterface GetDAO<TDAO, TInterface>() where TDAO : TInterface
        {
            return (TInterface)Activator.CreateInstance(typeof(TDAO), uow);
        }
    }
}
