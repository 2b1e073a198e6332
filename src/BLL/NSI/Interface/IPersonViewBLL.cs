/*
 * Read contract for person views: a lookup by id and a lookup for the operation person form.
 */
using IS.GTNExpert.Core.Data;

namespace IS.GTNExpert.BLL.NSI.Interface
{
    public interface IPersonViewBLL
    {
        PersonView GetById(long id);
        PersonView GetByIdForOperationPersonForm(long id);
    }
}
