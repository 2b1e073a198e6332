using System.Collections.Generic;
using IS.GTNExpert.Platform.BLL.Infrastructure;

namespace IS.GTNExpert.Platform.BLL.Param
{
    public class BaseParamValidate
    {
        /// <summary>
        /// The questions that the user sent back, each with its Answer set.
        /// </summary>
        public List<QuestionMessage> Answers { get; set; } = new List<QuestionMessage>();
    }
}
