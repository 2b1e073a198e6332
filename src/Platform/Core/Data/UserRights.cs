/*
 * A user's rights entry, which links to the user's inspector.
 */
namespace IS.GTNExpert.Platform.Core.Data
{
    public class UserRights
    {
        public Inspector Inspector { get; set; }
    }
}
