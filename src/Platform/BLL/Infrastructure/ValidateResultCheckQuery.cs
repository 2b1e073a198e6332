/*
 * Passes when an answer with the question's Id is true. Otherwise it records the question, which
 * makes the result's IsValidate false.
 */
using System.Linq;
using IS.GTNExpert.Platform.BLL.Common;

namespace IS.GTNExpert.Platform.BLL.Infrastructure
{
    public static class ValidateResultCheckQuery
    {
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
