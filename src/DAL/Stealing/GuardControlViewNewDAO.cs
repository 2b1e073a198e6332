/*
 * Get-all reader that hands the name GuardControlViewNew to its base DAO.
 */
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.Stealing
{
    public class GuardControlViewNewDAO : AbstractGetAllDAO
    {
        public GuardControlViewNewDAO(UnitOfWorkBase uow) : base(uow, "GuardControlViewNew") { }
    }
}
