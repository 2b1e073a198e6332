/*
 * Contract for loading one record by its id, and for saving and deleting one.
 */
namespace IS.GTNExpert.Platform.DAL.Common
{
    public interface IAbstractDAO<T>
    {
        T GetById(long id);
        void Save(T item);
        void Delete(T item);
    }
}
