namespace IS.GTNExpert.Platform.Core.Data.Infrastructure
{
    /// <summary>
    /// Base of every entity: a row of the table named as its class.
    /// </summary>
    public abstract class DomainObject
    {
        public long Id { get; set; }
    }
}
