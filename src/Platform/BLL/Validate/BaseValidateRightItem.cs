/*
 * Lets an inspector write items of its own inspectorate and items that have no inspectorate.
 */
using IS.GTNExpert.Platform.BLL.Interface;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Infrastructure;

namespace IS.GTNExpert.Platform.BLL.Validate
{
    public class BaseValidateRightItem : ICheckRightItem
    {
        public string GetErrorMessage()
        {
            return "Отсутствуют права на запись.";
        }

        public bool CheckInspectorateCRUDRights<T>(Inspector inspector, T item, out long? itemInspectorate_Id)
        {
            var inspectorateObject = item as IInspectorateObject;
            itemInspectorate_Id = inspectorateObject == null ? null : inspectorateObject.Inspectorate_Id;
            // For example, an item in inspectorate 5 passes for an inspector in 5 and fails for
            // one in 7. A null item inspectorate, or a type without one, passes, and a null
            // inspector throws.
            return itemInspectorate_Id == null || itemInspectorate_Id == inspector.Inspectorate_Id;
        }
    }
}
