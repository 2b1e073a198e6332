/*
 * Base of stored entities. AbstractDAO.Save treats an Id of zero or less as a row that has not
 * been inserted yet.
 */
namespace IS.GTNExpert.Platform.Core.Data.Infrastructure
{
    public abstract class DomainObject
    {
        public long Id { get; set; }
    }
}
