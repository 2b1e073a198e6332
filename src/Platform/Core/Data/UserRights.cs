namespace IS.GTNExpert.Platform.Core.Data
{
    /// <summary>
    /// The user that the business layer acts for; the calling program hands it in.
    /// </summary>
    public class UserRights
    {
        public Inspector Inspector { get; set; }
    }
}
