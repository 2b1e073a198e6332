/*
 * A user's inspector. Inspectorate_Id is derived from the linked Inspectorate and is null without
 * one, and it is read-only.
 */
using IS.GTNExpert.Platform.Core.Data.Infrastructure;

namespace IS.GTNExpert.Platform.Core.Data
{
    public class Inspector : DomainObject
    {
        public Inspectorate Inspectorate { get; set; }

        public long? Inspectorate_Id
        {
            get { return Inspectorate == null ? (long?)null : Inspectorate.Id; }
        }
    }
}
