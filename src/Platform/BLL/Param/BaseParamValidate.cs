/*
 * Carries the user's earlier answers into validation. The list is empty by default.
 */
using System.Collections.Generic;
using IS.GTNExpert.Platform.BLL.Infrastructure;

namespace IS.GTNExpert.Platform.BLL.Param
{
    public class BaseParamValidate
    {
        public List<QuestionMessage> Answers { get; set; } = new List<QuestionMessage>();
    }
}
