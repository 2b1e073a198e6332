/*
 * Guard control entry owned by an inspectorate, for either a physical or a non-physical person.
 * The physical and non-physical cases are set apart by IsPhysicalPerson.
 */
using System;
using System.ComponentModel.DataAnnotations;
using IS.GTNExpert.Platform.Core.Data.Infrastructure;

namespace IS.GTNExpert.Core.Data
{
    public class GuardControl : DomainObject, IInspectorateObject
    {
        public long? Inspectorate_Id { get; set; }

        /// <summary>
        /// IsValidate reports this message when Name is null, empty or whitespace only.
        /// </summary>
        [Required(ErrorMessage = "Поле Наименование обязательно для заполнения")]
        public string Name { get; set; }

        public bool IsPhysicalPerson { get; set; }
        public DateTime? BirthDate { get; set; }
        public string INN { get; set; }
        public string Note { get; set; }
    }
}
