/*
 * Outcome of preparing an item for saving: the item, a flag that starts false, and the errors.
 */
using System.Collections.Generic;

namespace IS.GTNExpert.Platform.BLL.Common
{
    public class PrepareItemResult<T>
    {
        public T Item { get; set; }
        public bool IsSuccessPrepare { get; set; }
        public List<string> Errors { get; set; } = new List<string>();
    }
}
