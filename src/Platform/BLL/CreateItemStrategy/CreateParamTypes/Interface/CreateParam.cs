/*
 * Empty creation parameter that implements ICreateParam with nothing to read.
 */
namespace IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface
{
    public class CreateParam : ICreateParam
    {
    }
}
