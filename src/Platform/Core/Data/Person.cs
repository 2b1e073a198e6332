/*
 * Base person entity that holds only an Id.
 */
using IS.GTNExpert.Platform.Core.Data.Infrastructure;

namespace IS.GTNExpert.Platform.Core.Data
{
    public class Person : DomainObject
    {
    }
}
