/*
 * Validation result plus the save outcome and the written item's Id.
 */
namespace IS.GTNExpert.Platform.BLL.Common
{
    public class ResultSave : ValidateResult
    {
        public bool IsSuccess { get; set; }
        public long Id { get; set; }
    }
}
