/*
 * Uses the generic table mapping for GuardControl, with no overrides.
 */
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.Stealing
{
    public class GuardControlDAO : AbstractDAO<GuardControl>
    {
        public GuardControlDAO(UnitOfWorkBase uow) : base(uow) { }
    }
}
