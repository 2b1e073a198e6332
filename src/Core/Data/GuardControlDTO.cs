/*
 * Flat transfer shape that carries a physical person's name parts and birth date alongside a
 * non-physical person's Name and INN. Here IsPhysicalPerson is nullable.
 */
using System;

namespace IS.GTNExpert.Core.Data
{
    public class GuardControlDTO
    {
        public long Id { get; set; }
        public bool? IsPhysicalPerson { get; set; }
        public string Note { get; set; }
        public string Surname { get; set; }
        public string Firstname { get; set; }
        public string Middlename { get; set; }
        public DateTime? BirthDate { get; set; }
        public string Name { get; set; }
        public string INN { get; set; }
    }
}
