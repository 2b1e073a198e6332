/*
 * Produces one new item of type T.
 */
namespace IS.GTNExpert.Platform.BLL.CreateItemStrategy
{
    public interface IGetItemForCreateStrategy<T>
    {
        T Get();
    }
}
