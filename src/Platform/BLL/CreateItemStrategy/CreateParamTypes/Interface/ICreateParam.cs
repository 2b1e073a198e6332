/*
 * Memberless marker type for parameters passed to item creation.
 */
namespace IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface
{
    public interface ICreateParam
    {
    }
}
