/*
 * Rights check for writing an item, with its error message. The out parameter returns the item's
 * inspectorate.
 */
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Platform.BLL.Interface
{
    public interface ICheckRightItem
    {
        string GetErrorMessage();
        bool CheckInspectorateCRUDRights<T>(Inspector inspector, T item, out long? itemInspectorate_Id);
    }
}
