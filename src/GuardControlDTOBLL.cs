/*
 * Converts between GuardControlDTO and GuardControl and delegates domain operations to
 * GuardControlBLL. For a physical person, the surname, first name and middle name are joined into
 * the single Name field and split back out when mapping to the DTO. For anyone else, Name and INN
 * are copied as they are.
 */
using System.Collections.Generic;
using IS.GTNExpert.BLL.NSI;
using IS.GTNExpert.BLL.NSI.Interface;
using IS.GTNExpert.BLL.Stealing.CreateStrategy.GuardControlStrategy;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Stealing;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.BLL.Common;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.BLL.Interface;
using IS.GTNExpert.Platform.BLL.Param;
using IS.GTNExpert.Platform.BLL.Security;
using IS.GTNExpert.Platform.BLL.Validate;
using IS.GTNExpert.Platform.Common;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Infrastructure;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.Platform.DAL.Common;
using System;
using IS.GTNExpert.Platform.Common.Parsers;


namespace IS.GTNExpert.BLL.Stealing
{
    public class GuardControlDTOBLL : AbstractCRUDBLLDTO<GuardControlDTO, GuardControl>
    {
        public GuardControlDTOBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        { }

        public override GuardControl MappingToDomainObject(GuardControlDTO item)
        {
            // A null IsPhysicalPerson is set to false on the DTO itself before it is copied, so
            // the later .Value read cannot throw.
            var guardControl = new GuardControl
                {
                    Id = item.Id,
                    IsPhysicalPerson =
                        (bool) (item.IsPhysicalPerson = item.IsPhysicalPerson ?? false),
                    Note = item.Note
                };
            if (item.IsPhysicalPerson.Value)
            {
                // The parts are joined with single spaces even when one is missing. For example,
                // surname "A", first name "B" and a null middle name give "A B " with a trailing
                // space.
                guardControl.Name = item.Surname + " " + item.Firstname + " " + item.Middlename;
                guardControl.BirthDate = item.BirthDate;
            }
            else
            {
                guardControl.Name = item.Name;
                guardControl.INN = item.INN;
            }
            return guardControl;
        }

        public override GuardControlDTO MappingToDTO(GuardControl item)
        {
            var guardControlDTO = new GuardControlDTO
                {
                    Id = item.Id,
                    IsPhysicalPerson = item.IsPhysicalPerson,
                    Note = item.Note
                };

            if (item.IsPhysicalPerson)
            {
                if (!String.IsNullOrEmpty(item.Name))
                {
                    // Only the first three space-separated parts are used. For example, "A B"
                    // gives surname A, first name B and an empty middle name, and any fourth part
                    // is dropped.
                    var trim = StringParser.RemoveSpaces(item.Name).Split(' ');

                    var surname = trim.Length > 0 ? trim[0] : "";
                    var firstname = trim.Length > 1 ? trim[1] : "";
                    var middlename = trim.Length > 2 ? trim[2] : "";
                    guardControlDTO.Firstname = firstname;
                    guardControlDTO.Surname = surname;
                    guardControlDTO.Middlename = middlename;
                }
                // The birth date is copied even when Name is null or empty.
                guardControlDTO.BirthDate = item.BirthDate;
            }
            else
            {
                guardControlDTO.Name = item.Name;
                guardControlDTO.INN = item.INN;
            }
            return guardControlDTO;
        }

        protected override IAbstractCRUDBLL<GuardControl, BaseQueryParam> CreateDomainBLL()
        {
            return new GuardControlBLL(userRights, uow);
        }

        public ResultSave CreateManyGuardControls(List<long> listIds, string noteForAll)
        {
            // This builds a new GuardControlBLL on the same rights and unit of work instead of
            // going through CreateDomainBLL.
            return new GuardControlBLL(userRights, uow).CreateManyGuardControls(listIds, noteForAll);
        }
    }
}
