/*
 * Marks entities owned by an inspectorate. New-item creation sets this Id and rights checks read
 * it.
 */
namespace IS.GTNExpert.Platform.Core.Data.Infrastructure
{
    public interface IInspectorateObject
    {
        long? Inspectorate_Id { get; set; }
    }
}
