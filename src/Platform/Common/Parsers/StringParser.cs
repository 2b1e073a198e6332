/*
 * Collapses each run of whitespace to one space and trims the ends. For example, " a \t b " gives
 * "a b".
 */
using System.Text.RegularExpressions;

namespace IS.GTNExpert.Platform.Common.Parsers
{
    public static class StringParser
    {
        public static string RemoveSpaces(string value)
        {
            return Regex.Replace(value, @"\s+", " ").Trim();
        }
    }
}
