// Stand-in for the jeval jar's net.sourceforge.jeval.function.FunctionHelper (Java side): splits a function's
// argument text (arguments separated by the delimiter; strings keep their quote characters).
using System;
using System.Collections.Generic;

namespace Jeval
{
    internal class FunctionHelper
    {
        // java.util.StringTokenizer: the non-empty pieces between delimiters.
        static IEnumerable<string> Tokens(string arguments, char delimiter)
            => arguments.Split(new[] { delimiter }, StringSplitOptions.RemoveEmptyEntries);

        public static List<object> getDoubles(string arguments, char delimiter)
        {
            var values = new List<object>();
            try {
                foreach (string token in Tokens(arguments, delimiter))
                    values.Add(JavaDouble.Parse(token.Trim()));
            } catch (Exception e) {
                throw new FunctionException("Invalid values in string.", e);
            }
            return values;
        }

        // Arguments split at the delimiters outside quotes and parentheses.
        public static List<object> getStrings(string arguments, char delimiter)
        {
            var values = new List<object>();
            foreach (string token in Evaluator.SplitArguments(arguments, delimiter, '\''))
                values.Add(token);
            return values;
        }

        public static List<object> getOneStringAndOneInteger(string arguments, char delimiter)
            => Mixed(arguments, delimiter, 1, 1);

        public static List<object> getTwoStringsAndOneInteger(string arguments, char delimiter)
            => Mixed(arguments, delimiter, 2, 1);

        public static List<object> getOneStringAndTwoIntegers(string arguments, char delimiter)
            => Mixed(arguments, delimiter, 1, 2);

        // 'strings' string tokens, then 'integers' integer tokens (written as numbers, truncated).
        static List<object> Mixed(string arguments, char delimiter, int strings, int integers)
        {
            var values = new List<object>();
            try {
                int count = 0;
                foreach (string t in Tokens(arguments, delimiter)) {
                    string token = t.Trim();
                    if (count < strings)
                        values.Add(token);
                    else if (count < strings + integers)
                        values.Add((int) JavaDouble.Parse(token));
                    else
                        throw new FunctionException("Invalid values in string.");
                    count++;
                }
            } catch (Exception e) {
                throw new FunctionException("Invalid values in string.", e);
            }
            return values;
        }

        public static string trimAndRemoveQuoteChars(string arguments, char quoteCharacter)
        {
            string trimmed = arguments.Trim();
            if (trimmed.Length > 0 && trimmed[0] == quoteCharacter)
                trimmed = trimmed.Substring(1);
            else
                throw new FunctionException("Value does not start with a quote.");
            if (trimmed.Length > 0 && trimmed[trimmed.Length - 1] == quoteCharacter)
                trimmed = trimmed.Substring(0, trimmed.Length - 1);
            else
                throw new FunctionException("Value does not end with a quote.");
            return trimmed;
        }
    }
}
