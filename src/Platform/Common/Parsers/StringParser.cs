using System.Text.RegularExpressions;

namespace IS.GTNExpert.Platform.Common.Parsers
{
    public static class StringParser
    {
        /// <summary>
        /// Each run of white space becomes one space; the ends are trimmed.
        /// </summary>
        public static string RemoveSpaces(string value)
        {
            return Regex.Replace(value, @"\s+", " ").Trim();
        }
    }
}
