/*
 * Get-all reader that hands the name GibddDeprivationViewNew to its base DAO.
 */
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.Stealing
{
    public class GibddDeprivationViewNewDAO : AbstractGetAllDAO
    {
        public GibddDeprivationViewNewDAO(UnitOfWorkBase uow) : base(uow, "GibddDeprivationViewNew") { }
    }
}
