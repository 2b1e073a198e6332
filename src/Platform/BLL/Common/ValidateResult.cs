/*
 * Collects errors and open questions. Answers carries the caller's replies in, and Merge copies
 * only errors and questions.
 */
using System.Collections.Generic;
using IS.GTNExpert.Platform.BLL.Infrastructure;

namespace IS.GTNExpert.Platform.BLL.Common
{
    public class ValidateResult
    {
        public List<string> Errors { get; set; } = new List<string>();
        public List<QuestionMessage> Questions { get; set; } = new List<QuestionMessage>();
        public List<QuestionMessage> Answers { get; set; } = new List<QuestionMessage>();

        public bool IsValidate
        {
            // Open questions block success as errors do. For example, 0 errors and 1 question give
            // false.
            get { return Errors.Count == 0 && Questions.Count == 0; }
        }

        public void AddError(string error)
        {
            Errors.Add(error);
        }

        public void Merge(ValidateResult other)
        {
            Errors.AddRange(other.Errors);
            Questions.AddRange(other.Questions);
        }
    }
}
