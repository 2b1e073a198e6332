using System.Linq;
using IS.GTNExpert.Platform.BLL.Common;

namespace IS.GTNExpert.Platform.BLL.Infrastructure
{
    public static class ValidateResultCheckQuery
    {
        /// <summary>
        /// True where the user answered yes to this question; else the question goes to the result.
        /// </summary>
        public static bool IsTrueAnswerOrAddQuestion(ValidateResult result, QuestionMessage question)
        {
            if (result.Answers.Any(x => x.Id == question.Id && x.Answer))
            {
                return true;
            }
            result.Questions.Add(question);
            return false;
        }
    }
}
