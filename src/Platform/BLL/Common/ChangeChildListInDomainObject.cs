/*
 * First deletes the stored children whose Ids are listed and removes them from the list. Then, for
 * each incoming child, it sets the parent reference by reflection, replaces the stored child with
 * the same Id or appends the new one, and saves it. Each write goes through the child BLL's Save
 * or Delete, which commit or stage according to that BLL's flags.
 */
using System.Collections.Generic;
using System.Linq;
using IS.GTNExpert.Platform.BLL.Interface;
using IS.GTNExpert.Platform.BLL.Param;
using IS.GTNExpert.Platform.Core.Data.Infrastructure;

namespace IS.GTNExpert.Platform.BLL.Common
{
    /// <summary>
    /// Brings a parent's child list in line with the incoming one and hands each change to the
    /// child BLL.
    /// </summary>
    public class ChangeChildListInDomainObject<TChild, TParent> where TChild : DomainObject
    {
        private readonly List<TChild> addOrEdit;
        private readonly List<long> deleteIds;
        private readonly IAbstractCRUDBLL<TChild> childBLL;

        public ChangeChildListInDomainObject(List<TChild> addOrEdit, List<long> deleteIds, IAbstractCRUDBLL<TChild> childBLL, QueryParamDeserialize queryParamDeserialize)
        {
            this.addOrEdit = addOrEdit;
            this.deleteIds = deleteIds;
            this.childBLL = childBLL;
        }

        /// <summary>
        /// Changes the given list in place. parentProperty names the TChild property that refers to
        /// the parent, and result.Item must be assignable to it.
        /// </summary>
        public void ChangeChildren(PrepareItemResult<TParent> result, IList<TChild> children, string parentProperty)
        {
            // ToList copies the matches before any removal, since removing from the list while
            // enumerating it would throw.
            foreach (TChild child in children.Where(x => deleteIds.Contains(x.Id)).ToList())
            {
                children.Remove(child);
                childBLL.Delete(child);
            }
            // A wrong property name gives null here and a NullReferenceException at the first
            // incoming child.
            var parent = typeof(TChild).GetProperty(parentProperty);
            foreach (TChild child in addOrEdit)
            {
                parent.SetValue(child, result.Item);
                // Requiring Id > 0 keeps new children from matching. For example, two incoming
                // children with Id 0 are both appended.
                TChild stored = children.FirstOrDefault(x => x.Id > 0 && x.Id == child.Id);
                if (stored != null)
                {
                    // Replaces the stored child at the same position, so the list order is kept.
                    children[children.IndexOf(stored)] = child;
                }
                else
                {
                    children.Add(child);
                }
                // Saved after the parent is set, so AbstractDAO writes the parent's Id into the
                // reference column.
                childBLL.Save(child);
            }
        }
    }
}
