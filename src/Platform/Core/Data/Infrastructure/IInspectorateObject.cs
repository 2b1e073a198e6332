namespace IS.GTNExpert.Platform.Core.Data.Infrastructure
{
    /// <summary>
    /// An entity owned by an inspectorate; rights are checked against it.
    /// </summary>
    public interface IInspectorateObject
    {
        long? Inspectorate_Id { get; set; }
    }
}
