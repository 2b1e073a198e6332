/*
 * A question or warning for the user. The same type carries the user's reply back, matched to the
 * question by Id.
 */
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;

namespace IS.GTNExpert.Platform.BLL.Infrastructure
{
    public class QuestionMessage
    {
        public QuestionMessage(byte id, string text, bool answer, string source, MessageTypeIcon icon, bool showYesNo, bool showCancel)
        {
            Id = id;
            Text = text;
            Answer = answer;
            Source = source;
            Icon = icon;
            ShowYesNo = showYesNo;
            ShowCancel = showCancel;
        }

        /// <summary>
        /// A byte, so at most 256 distinct ids. Answers are matched to questions by this value
        /// alone.
        /// </summary>
        public byte Id { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// Only an answer with true lets the matching check pass.
        /// </summary>
        public bool Answer { get; set; }
        public string Source { get; set; }
        public MessageTypeIcon Icon { get; set; }
        public bool ShowYesNo { get; set; }
        public bool ShowCancel { get; set; }
    }
}
