using IS.GTNExpert.Platform.Core.Data.Infrastructure;

namespace IS.GTNExpert.Platform.Core.Data
{
    /// <summary>
    /// A registry person; a legal entity is a plain Person.
    /// </summary>
    public class Person : DomainObject
    {
    }
}
