/*
 * Returns one prepared new item of type T.
 */
namespace IS.GTNExpert.Platform.BLL.CreateItemStrategy
{
    public interface IGetItemForCreateStrategyFactory<T>
    {
        T GetItem();
    }
}
