/*
 * Kinds of save operation, and icon kinds for question messages.
 */
namespace IS.GTNExpert.Platform.BLL.Infrastructure.Enum
{
    public enum ExecuteType
    {
        add,
        edit,
        delete
    }

    public enum MessageTypeIcon
    {
        Question,
        Warning
    }
}
