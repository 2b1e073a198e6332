/*
 * A physical person with surname, first name, middle name and an optional birth date.
 */
using System;

namespace IS.GTNExpert.Platform.Core.Data
{
    public class PhysicalPerson : Person
    {
        public string Surname { get; set; }
        public string Firstname { get; set; }
        public string Middlename { get; set; }
        public DateTime? BirthDate { get; set; }
    }
}
