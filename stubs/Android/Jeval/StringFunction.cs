// Stand-in for the jeval jar's string functions (Java side): net.sourceforge.jeval.function.string.CharAt,
// ... Trim, one instance per Java class. Arguments are quoted strings (the evaluator's quote character) and
// numbers; results are strings (unquoted: the Evaluator quotes them) or numbers (booleans are 1.0 and 0.0).
using System;
using System.Collections.Generic;
using Java.Interop;

namespace Jeval
{
    internal sealed class StringFunction : Function, IJavaSideObject
    {
        public const string Package = "net/sourceforge/jeval/function/string/";

        public static readonly string[] ClassNames = {
            "CharAt", "CompareTo", "CompareToIgnoreCase", "Concat", "EndsWith", "Equals", "EqualsIgnoreCase",
            "IndexOf", "LastIndexOf", "Length", "Replace", "StartsWith", "Substring", "ToLowerCase",
            "ToUpperCase", "Trim",
        };

        readonly string className;

        StringFunction(string className) { this.className = className; }

        public static StringFunction Create(string className)
        {
            if (Array.IndexOf(ClassNames, className) < 0)
                throw new ArgumentException("No string function class " + className);
            return new StringFunction(className);
        }

        public string JavaClassName => Package + className;

        // The Java class name with a lower-case initial: "charAt", "toLowerCase"...
        public string getName() => char.ToLowerInvariant(className[0]) + className.Substring(1);

        public FunctionResult execute(Evaluator evaluator, string arguments)
        {
            char quote = evaluator.getQuoteCharacter();
            try {
                switch (className) {
                case "CharAt": {
                    List<object> v = FunctionHelper.getOneStringAndOneInteger(arguments, ',');
                    Require(v.Count == 2, "One string and one integer argument are required.");
                    return Text(Unquote(v[0], quote)[(int) v[1]].ToString());
                }
                case "CompareTo":
                case "CompareToIgnoreCase": {
                    string[] s = Strings(arguments, quote, 2, "Two string arguments are required.");
                    if (className == "CompareToIgnoreCase") {
                        s[0] = s[0].ToUpperInvariant().ToLowerInvariant();
                        s[1] = s[1].ToUpperInvariant().ToLowerInvariant();
                    }
                    return Number(CompareTo(s[0], s[1]));
                }
                case "Concat": {
                    string[] s = Strings(arguments, quote, 2, "Two string arguments are required.");
                    return Text(s[0] + s[1]);
                }
                case "EndsWith": {
                    string[] s = Strings(arguments, quote, 2, "Two string arguments are required.");
                    return Boolean(s[0].EndsWith(s[1], StringComparison.Ordinal));
                }
                case "Equals": {
                    string[] s = Strings(arguments, quote, 2, "Two string arguments are required.");
                    return Boolean(s[0] == s[1]);
                }
                case "EqualsIgnoreCase": {
                    string[] s = Strings(arguments, quote, 2, "Two string arguments are required.");
                    return Boolean(string.Equals(s[0], s[1], StringComparison.OrdinalIgnoreCase));
                }
                case "IndexOf":
                case "LastIndexOf": {
                    List<object> v = FunctionHelper.getTwoStringsAndOneInteger(arguments, ',');
                    Require(v.Count == 3, "Two string arguments and one integer argument are required.");
                    string s = Unquote(v[0], quote), sub = Unquote(v[1], quote);
                    int from = (int) v[2];
                    return Number(className == "IndexOf" ? IndexOf(s, sub, from) : LastIndexOf(s, sub, from));
                }
                case "Length":
                    return Number(FunctionHelper.trimAndRemoveQuoteChars(arguments, quote).Length);
                case "Replace": {
                    string[] s = Strings(arguments, quote, 3, "Three string arguments are required.");
                    return Text(s[0].Replace(s[1][0], s[2][0]));
                }
                case "StartsWith": {
                    List<object> v = FunctionHelper.getTwoStringsAndOneInteger(arguments, ',');
                    Require(v.Count == 3, "Two string arguments and one integer argument are required.");
                    string s = Unquote(v[0], quote), prefix = Unquote(v[1], quote);
                    int offset = (int) v[2];
                    return Boolean(offset >= 0 && offset <= s.Length - prefix.Length && string.CompareOrdinal(s, offset, prefix, 0, prefix.Length) == 0);
                }
                case "Substring": {
                    List<object> v = FunctionHelper.getOneStringAndTwoIntegers(arguments, ',');
                    Require(v.Count == 3, "One string argument and two integer arguments are required.");
                    string s = Unquote(v[0], quote);
                    int begin = (int) v[1], end = (int) v[2];
                    return Text(s.Substring(begin, end - begin));
                }
                case "ToLowerCase":
                    return Text(FunctionHelper.trimAndRemoveQuoteChars(arguments, quote).ToLowerInvariant());
                case "ToUpperCase":
                    // ToUpperInvariant maps one character to one, so ß stays as it is, whereas
                    // Java's toUpperCase turns it into SS.
                    return Text(FunctionHelper.trimAndRemoveQuoteChars(arguments, quote).ToUpperInvariant());
                default: // Trim
                    return Text(FunctionHelper.trimAndRemoveQuoteChars(arguments, quote).Trim());
                }
            } catch (FunctionException) {
                throw;
            } catch (Exception e) {
                throw new FunctionException("Invalid arguments for " + getName() + ".", e);
            }
        }

        static void Require(bool condition, string message)
        {
            if (!condition)
                throw new FunctionException(message);
        }

        static string Unquote(object argument, char quote) => FunctionHelper.trimAndRemoveQuoteChars((string) argument, quote);

        static string[] Strings(string arguments, char quote, int count, string message)
        {
            List<object> v = FunctionHelper.getStrings(arguments, ',');
            Require(v.Count == count, message);
            var s = new string[count];
            for (int i = 0; i < count; i++)
                s[i] = Unquote(v[i], quote);
            return s;
        }

        // String.indexOf(sub, from) and lastIndexOf(sub, from): where 'sub' begins, searching from 'from'.
        static int IndexOf(string s, string sub, int from)
        {
            // An empty sub with from past the end gives -1 here, whereas Java's indexOf gives the
            // string's length: "abc", "", 5 gives 3 there.
            for (int i = Math.Max(from, 0); i <= s.Length - sub.Length; i++)
                if (string.CompareOrdinal(s, i, sub, 0, sub.Length) == 0)
                    return i;
            return -1;
        }

        static int LastIndexOf(string s, string sub, int from)
        {
            for (int i = Math.Min(from, s.Length - sub.Length); i >= 0; i--)
                if (string.CompareOrdinal(s, i, sub, 0, sub.Length) == 0)
                    return i;
            return -1;
        }

        // String.compareTo: the first differing characters' difference, else the lengths' difference.
        static int CompareTo(string a, string b)
        {
            int n = Math.Min(a.Length, b.Length);
            for (int i = 0; i < n; i++)
                if (a[i] != b[i])
                    return a[i] - b[i];
            return a.Length - b.Length;
        }

        static FunctionResult Text(string s) => new FunctionResult(s, FunctionResult.FUNCTION_RESULT_TYPE_STRING);

        static FunctionResult Number(int n) => new FunctionResult(n.ToString(System.Globalization.CultureInfo.InvariantCulture), FunctionResult.FUNCTION_RESULT_TYPE_NUMERIC);

        static FunctionResult Boolean(bool b) => new FunctionResult(b ? "1.0" : "0.0", FunctionResult.FUNCTION_RESULT_TYPE_NUMERIC);
    }
}
