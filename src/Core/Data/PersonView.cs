/*
 * Read shape of a person: name, a physical flag, birth date and Inn.
 */
using System;
using IS.GTNExpert.Platform.Core.Data.Infrastructure;

namespace IS.GTNExpert.Core.Data
{
    public class PersonView : DomainObject
    {
        public string Name { get; set; }
        public bool IsPhysical { get; set; }
        public DateTime? BirthDate { get; set; }
        public string Inn { get; set; }
    }
}
