/*
 * Sort direction read from SortingValue.
 */
namespace IS.GTNExpert.Platform.Core.Data.Enum
{
    public enum OrderType
    {
        Ascending,
        Descending
    }
}
