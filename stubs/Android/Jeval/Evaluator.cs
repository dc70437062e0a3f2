// Stand-in for the jeval jar's net.sourceforge.jeval.Evaluator (Java side): parses an expression into
// operand and operator stacks (operators by precedence, parentheses, unary + - !, functions name(args) with
// nested function calls in their arguments, variables #{name}, quoted strings) and evaluates the tree.
// Results are Java doubles as text ("14.0") or quoted strings ("'abc'"); bad input throws EvaluationException.
using System;
using System.Collections.Generic;
using System.Text;

namespace Jeval
{
    internal class Evaluator
    {
        const string OpenVariable = "#{";
        const string ClosedVariable = "}";
        const char ArgumentSeparator = ',';

        readonly List<Operator> operators = new List<Operator>();
        readonly Dictionary<string, Function> functions = new Dictionary<string, Function>();
        /// <summary>
        /// Only E and PI are ever put here, and only when loadMathVariables is set. Unlike jeval,
        /// this stub has no putVariable, so any other #{name} fails to resolve.
        /// </summary>
        readonly Dictionary<string, string> variables = new Dictionary<string, string>();
        readonly char quoteCharacter;
        readonly bool processNestedFunctions;

        Stack<ExpressionOperator> operatorStack;
        Stack<object> operandStack;

        public Evaluator() : this('\'', true, true, true, true) { }

        public Evaluator(char quoteCharacter, bool loadMathVariables, bool loadMathFunctions, bool loadStringFunctions, bool processNestedFunctions)
        {
            foreach (string c in Operator.ClassNames)
                operators.Add(Operator.Create(c));
            if (loadMathVariables) {
                variables["E"] = JavaDouble.ToString(Math.E);
                variables["PI"] = JavaDouble.ToString(Math.PI);
            }
            if (loadMathFunctions)
                new MathFunctions().load(this);
            if (loadStringFunctions)
                new StringFunctions().load(this);
            if (quoteCharacter != '\'' && quoteCharacter != '"')
                throw new ArgumentException("Invalid quote character.");
            this.quoteCharacter = quoteCharacter;
            this.processNestedFunctions = processNestedFunctions;
        }

        public char getQuoteCharacter() => quoteCharacter;

        public void putFunction(Function function)
        {
            isValidName(function.getName());
            if (functions.ContainsKey(function.getName()))
                throw new ArgumentException("A function with the same name has already been added.");
            functions[function.getName()] = function;
        }

        public void removeFunction(string functionName)
        {
            if (!functions.Remove(functionName))
                throw new ArgumentException("The function does not exist.");
        }

        public string evaluate(string expression) => evaluate(expression, true, true);

        public string evaluate(string expression, bool keepQuotes, bool wrapStringFunctionResults)
        {
            parse(expression);
            string result = GetResult(wrapStringFunctionResults);
            if (isExpressionString(result) && !keepQuotes)
                result = result.Substring(1, result.Length - 1 - 1);
            return result;
        }

        public void parse(string expression)
        {
            if (expression == null)
                throw new EvaluationException("Expression is invalid.");
            // The stacks are consumed by evaluating, so an expression is parsed each time.
            operatorStack = new Stack<ExpressionOperator>();
            operandStack = new Stack<object>();
            bool haveOperand = false, haveOperator = false;
            Operator unaryOperator = null;
            int numChars = expression.Length;
            int charCtr = 0;
            while (charCtr < numChars) {
                if (IsSpace(expression[charCtr])) {
                    charCtr++;
                    continue;
                }
                NextOperator nextOperator = GetNextOperator(expression, charCtr, null);
                Operator op = nextOperator?.Operator;
                int operatorIndex = nextOperator?.Index ?? -1;
                if (operatorIndex > charCtr || operatorIndex == -1) {
                    charCtr = ProcessOperand(expression, charCtr, operatorIndex, unaryOperator);
                    haveOperand = true;
                    haveOperator = false;
                    unaryOperator = null;
                }
                if (operatorIndex == charCtr) {
                    if (op.isUnary() && (haveOperator || charCtr == 0)) {
                        charCtr = operatorIndex + op.getLength();
                        if (unaryOperator == null)
                            unaryOperator = op;
                        else
                            throw new EvaluationException("Consecutive unary operators are not allowed (index=" + charCtr + ").");
                    } else {
                        charCtr = ProcessOperator(expression, operatorIndex, op, haveOperand, unaryOperator);
                        unaryOperator = null;
                    }
                    if (!op.IsClosedParentheses) {
                        haveOperand = false;
                        haveOperator = true;
                    }
                }
            }
        }

        // name is valid for a variable or a function: throws ArgumentException (IllegalArgumentException) if not.
        public void isValidName(string name)
        {
            if (name.Length == 0)
                throw new ArgumentException("Variable is empty.");
            if (name[0] >= '0' && name[0] <= '9')
                throw new ArgumentException("A variable or function name can not start with a number.");
            if (name.IndexOf('\'') >= 0 || name.IndexOf('"') >= 0)
                throw new ArgumentException("A variable or function name can not contain a quote character.");
            if (name.IndexOf('{') >= 0 || name.IndexOf('}') >= 0)
                throw new ArgumentException("A variable or function name can not contain a brace character.");
            if (name.IndexOf('#') >= 0)
                throw new ArgumentException("A variable or function name can not contain a pound sign character.");
            foreach (Operator o in operators)
                if (name.IndexOf(o.getSymbol(), StringComparison.Ordinal) >= 0)
                    throw new ArgumentException("A variable or function name can not contain an operator symbol.");
            if (name.IndexOfAny(new[] { '!', '~', '^', ',' }) >= 0)
                throw new ArgumentException("A variable or function name can not contain a special character.");
        }

        public string getVariableValue(string variableName)
        {
            if (!variables.TryGetValue(variableName, out string value))
                throw new EvaluationException("Can not resolve variable with name equal to \"" + variableName + "\".");
            return value;
        }

        // Replaces each #{name} by the variable's value.
        public string replaceVariables(string expression)
        {
            int openIndex = expression.IndexOf(OpenVariable, StringComparison.Ordinal);
            if (openIndex < 0)
                return expression;
            string replaced = expression;
            while (openIndex >= 0) {
                int closedIndex = replaced.IndexOf(ClosedVariable, openIndex + 1, StringComparison.Ordinal);
                if (closedIndex <= openIndex)
                    break;
                string variableName = replaced.Substring(openIndex + OpenVariable.Length, closedIndex - openIndex - OpenVariable.Length);
                try {
                    isValidName(variableName);
                } catch (ArgumentException e) {
                    throw new EvaluationException("Invalid variable name of \"" + variableName + "\".", e);
                }
                replaced = replaced.Replace(OpenVariable + variableName + ClosedVariable, getVariableValue(variableName));
                openIndex = replaced.IndexOf(OpenVariable, StringComparison.Ordinal);
            }
            int open = replaced.IndexOf(OpenVariable, StringComparison.Ordinal);
            if (open > -1)
                throw new EvaluationException("A variable has not been closed (index=" + open + ").");
            return replaced;
        }

        public bool isExpressionString(string expressionString)
        {
            if (expressionString.Length > 1 && expressionString[0] == quoteCharacter && expressionString[expressionString.Length - 1] == quoteCharacter)
                return true;
            if (expressionString.IndexOf(quoteCharacter) >= 0)
                throw new EvaluationException("Invalid use of quotes.");
            return false;
        }

        static bool IsSpace(char c) => c == ' ' || c == '\t' || c == '\n' || c == '\r' || c == '\f';

        NextOperator GetNextOperator(string expression, int start, Operator match)
        {
            int numQuoteCharacters = 0;
            for (int charCtr = start; charCtr < expression.Length; charCtr++) {
                if (expression[charCtr] == quoteCharacter)
                    numQuoteCharacters++;
                if (numQuoteCharacters % 2 == 1)
                    continue;
                foreach (Operator op in operators) {
                    if (match != null && match.getSymbol() != op.getSymbol())
                        continue;
                    if (op.getLength() == 2) {
                        if (charCtr + 2 <= expression.Length && string.CompareOrdinal(expression, charCtr, op.getSymbol(), 0, 2) == 0)
                            return new NextOperator(op, charCtr);
                    } else if (expression[charCtr] == op.getSymbol()[0]) {
                        return new NextOperator(op, charCtr);
                    }
                }
            }
            return null;
        }

        int ProcessOperand(string expression, int charCtr, int operatorIndex, Operator unaryOperator)
        {
            string operandString;
            int rtnCtr;
            if (operatorIndex == -1) {
                operandString = expression.Substring(charCtr).Trim();
                rtnCtr = expression.Length;
            } else {
                operandString = expression.Substring(charCtr, operatorIndex - charCtr).Trim();
                rtnCtr = operatorIndex;
            }
            if (operandString.Length == 0)
                throw new EvaluationException("Expression is invalid.");
            operandStack.Push(new ExpressionOperand(operandString, unaryOperator));
            return rtnCtr;
        }

        int ProcessOperator(string expression, int originalOperatorIndex, Operator originalOperator, bool haveOperand, Operator unaryOperator)
        {
            int operatorIndex = originalOperatorIndex;
            Operator op = originalOperator;
            // An operand just before "(" is a function name.
            if (haveOperand && op.IsOpenParentheses) {
                NextOperator closing = ProcessFunction(expression, operatorIndex);
                operatorIndex = closing.Index + closing.Operator.getLength();
                NextOperator next = GetNextOperator(expression, operatorIndex, null);
                if (next == null)
                    return operatorIndex;
                op = next.Operator;
                operatorIndex = next.Index;
            }
            if (op.IsOpenParentheses) {
                operatorStack.Push(new ExpressionOperator(op, unaryOperator));
            } else if (op.IsClosedParentheses) {
                while (operatorStack.Count > 0 && !operatorStack.Peek().Operator.IsOpenParentheses)
                    ProcessTree();
                if (operatorStack.Count == 0)
                    throw new EvaluationException("Expression is invalid.");
                ExpressionOperator open = operatorStack.Pop();
                if (open.UnaryOperator != null) {
                    if (operandStack.Count == 0)
                        throw new EvaluationException("Expression is invalid.");
                    operandStack.Push(new ExpressionTree(this, operandStack.Pop(), null, null, open.UnaryOperator));
                }
            } else {
                while (operatorStack.Count > 0 && operatorStack.Peek().Operator.getPrecedence() >= op.getPrecedence())
                    ProcessTree();
                operatorStack.Push(new ExpressionOperator(op, unaryOperator));
            }
            return operatorIndex + op.getLength();
        }

        NextOperator ProcessFunction(string expression, int operatorIndex)
        {
            int parenthesisCount = 1;
            NextOperator nextOperator = null;
            int nextOperatorIndex = operatorIndex;
            while (parenthesisCount > 0) {
                nextOperator = GetNextOperator(expression, nextOperatorIndex + 1, null);
                if (nextOperator == null)
                    throw new EvaluationException("Function is not closed.");
                if (nextOperator.Operator.IsOpenParentheses)
                    parenthesisCount++;
                else if (nextOperator.Operator.IsClosedParentheses)
                    parenthesisCount--;
                nextOperatorIndex = nextOperator.Index;
            }
            string arguments = expression.Substring(operatorIndex + 1, nextOperatorIndex - operatorIndex - 1);
            var operand = operandStack.Count > 0 ? operandStack.Pop() as ExpressionOperand : null;
            if (operand == null)
                throw new EvaluationException("Expression is invalid.");
            string functionName = operand.Value;
            try {
                isValidName(functionName);
            } catch (ArgumentException e) {
                throw new EvaluationException("Invalid function name of \"" + functionName + "\".", e);
            }
            if (!functions.TryGetValue(functionName, out Function function))
                throw new EvaluationException("A function is not defined (index=" + operatorIndex + ").");
            operandStack.Push(new ParsedFunction(function, arguments, operand.UnaryOperator));
            return nextOperator;
        }

        void ProcessTree()
        {
            object right = operandStack.Count > 0 ? operandStack.Pop() : null;
            object left = operandStack.Count > 0 ? operandStack.Pop() : null;
            Operator op = operatorStack.Pop().Operator;
            operandStack.Push(new ExpressionTree(this, left, right, op, null));
        }

        string GetResult(bool wrapStringFunctionResults)
        {
            while (operatorStack.Count > 0)
                ProcessTree();
            if (operandStack.Count != 1)
                throw new EvaluationException("Expression is invalid.");
            object finalOperand = operandStack.Pop();
            if (finalOperand is ExpressionTree tree)
                return tree.Evaluate(wrapStringFunctionResults);
            if (finalOperand is ExpressionOperand operand) {
                string result = replaceVariables(operand.Value);
                if (isExpressionString(result)) {
                    if (operand.UnaryOperator != null)
                        throw new EvaluationException("Invalid operand for unary operator.");
                    return result;
                }
                double value;
                try {
                    value = JavaDouble.Parse(result);
                } catch (FormatException e) {
                    throw new EvaluationException("Expression is invalid.", e);
                }
                if (operand.UnaryOperator != null)
                    value = operand.UnaryOperator.evaluate(value);
                return JavaDouble.ToString(value);
            }
            return ExecuteFunction((ParsedFunction) finalOperand, wrapStringFunctionResults, out _);
        }

        // Runs a parsed function: its arguments evaluated first (nested functions), then the function;
        // isNumber tells a numeric result (the unary operator applied) from a string one (quoted if asked).
        internal string ExecuteFunction(ParsedFunction parsed, bool wrapStringFunctionResults, out bool isNumber)
        {
            string arguments = parsed.Arguments;
            if (processNestedFunctions)
                arguments = ProcessNestedFunctions(arguments);
            arguments = replaceVariables(arguments);
            FunctionResult functionResult;
            try {
                functionResult = parsed.Function.execute(this, arguments);
            } catch (FunctionException e) {
                throw new EvaluationException(e.Message, e);
            }
            string result = functionResult.getResult();
            if (functionResult.getType() == FunctionResult.FUNCTION_RESULT_TYPE_NUMERIC) {
                isNumber = true;
                double value;
                try {
                    value = JavaDouble.Parse(result);
                } catch (FormatException e) {
                    throw new EvaluationException("Expression is invalid.", e);
                }
                if (parsed.UnaryOperator != null)
                    value = parsed.UnaryOperator.evaluate(value);
                return JavaDouble.ToString(value);
            }
            isNumber = false;
            if (parsed.UnaryOperator != null)
                throw new EvaluationException("Invalid operand for unary operator.");
            return wrapStringFunctionResults ? quoteCharacter + result + quoteCharacter : result;
        }

        // Each argument is evaluated by an evaluator with the same functions and variables.
        string ProcessNestedFunctions(string arguments)
        {
            if (arguments.Length == 0)
                return arguments;
            var argumentsEvaluator = new Evaluator(quoteCharacter, false, false, false, processNestedFunctions);
            foreach (KeyValuePair<string, Function> f in functions)
                argumentsEvaluator.functions[f.Key] = f.Value;
            foreach (KeyValuePair<string, string> v in variables)
                argumentsEvaluator.variables[v.Key] = v.Value;
            var evaluated = new StringBuilder();
            foreach (string token in SplitArguments(arguments, ArgumentSeparator, quoteCharacter)) {
                string argument;
                try {
                    argument = argumentsEvaluator.evaluate(token.Trim());
                } catch (Exception e) {
                    throw new EvaluationException(e.Message, e);
                }
                if (evaluated.Length > 0)
                    evaluated.Append(ArgumentSeparator);
                evaluated.Append(argument);
            }
            return evaluated.ToString();
        }

        // ArgumentTokenizer: the arguments between the delimiters that are outside parentheses and quotes.
        internal static List<string> SplitArguments(string arguments, char delimiter, char quoteCharacter)
        {
            var tokens = new List<string>();
            int depth = 0, start = 0;
            bool quoted = false;
            for (int i = 0; i < arguments.Length; i++) {
                char c = arguments[i];
                if (c == quoteCharacter)
                    quoted = !quoted;
                else if (!quoted && c == '(')
                    depth++;
                else if (!quoted && c == ')')
                    depth--;
                else if (!quoted && depth == 0 && c == delimiter) {
                    tokens.Add(arguments.Substring(start, i - start));
                    start = i + 1;
                }
            }
            if (arguments.Length > 0)
                tokens.Add(arguments.Substring(start));
            return tokens;
        }

        sealed class NextOperator
        {
            public NextOperator(Operator op, int index) { Operator = op; Index = index; }
            public Operator Operator { get; }
            public int Index { get; }
        }

        sealed class ExpressionOperator
        {
            public ExpressionOperator(Operator op, Operator unaryOperator) { Operator = op; UnaryOperator = unaryOperator; }
            public Operator Operator { get; }
            public Operator UnaryOperator { get; }
        }

        sealed class ExpressionOperand
        {
            public ExpressionOperand(string value, Operator unaryOperator) { Value = value; UnaryOperator = unaryOperator; }
            public string Value { get; }
            public Operator UnaryOperator { get; }
        }

        internal sealed class ParsedFunction
        {
            public ParsedFunction(Function function, string arguments, Operator unaryOperator)
            {
                Function = function;
                Arguments = arguments;
                UnaryOperator = unaryOperator;
            }
            public Function Function { get; }
            public string Arguments { get; }
            public Operator UnaryOperator { get; }
        }

        // A node: left operator right, or (for a parenthesis with a unary operator) unary(left).
        sealed class ExpressionTree
        {
            readonly Evaluator evaluator;
            readonly object left, right;
            readonly Operator op, unaryOperator;

            public ExpressionTree(Evaluator evaluator, object left, object right, Operator op, Operator unaryOperator)
            {
                this.evaluator = evaluator;
                this.left = left;
                this.right = right;
                this.op = op;
                this.unaryOperator = unaryOperator;
            }

            // An operand's value: a number, or a (quoted) string.
            void Value(object operand, bool wrapStringFunctionResults, out double? number, out string text)
            {
                number = null;
                text = null;
                if (operand is ExpressionTree tree) {
                    text = tree.Evaluate(wrapStringFunctionResults);
                    if (JavaDouble.TryParse(text, out double d)) {
                        number = d;
                        text = null;
                    }
                } else if (operand is ExpressionOperand eo) {
                    text = evaluator.replaceVariables(eo.Value);
                    if (!evaluator.isExpressionString(text)) {
                        try {
                            number = JavaDouble.Parse(text);
                        } catch (FormatException e) {
                            throw new EvaluationException("Expression is invalid.", e);
                        }
                        text = null;
                        if (eo.UnaryOperator != null)
                            number = eo.UnaryOperator.evaluate(number.Value);
                    } else if (eo.UnaryOperator != null) {
                        throw new EvaluationException("Invalid operand for unary operator.");
                    }
                } else if (operand is ParsedFunction pf) {
                    string result = evaluator.ExecuteFunction(pf, wrapStringFunctionResults, out bool isNumber);
                    if (isNumber)
                        number = JavaDouble.Parse(result);
                    else
                        text = result;
                } else if (operand != null) {
                    throw new EvaluationException("Expression is invalid.");
                }
            }

            public string Evaluate(bool wrapStringFunctionResults)
            {
                Value(left, wrapStringFunctionResults, out double? leftNumber, out string leftText);
                Value(right, wrapStringFunctionResults, out double? rightNumber, out string rightText);
                if (leftNumber != null && rightNumber != null) {
                    double result = op.evaluate(leftNumber.Value, rightNumber.Value);
                    if (unaryOperator != null)
                        result = unaryOperator.evaluate(result);
                    return JavaDouble.ToString(result);
                }
                if (leftText != null && rightText != null)
                    return op.evaluate(leftText, rightText);
                if (leftNumber != null && rightNumber == null && rightText == null && unaryOperator != null)
                    return JavaDouble.ToString(unaryOperator.evaluate(leftNumber.Value));
                throw new EvaluationException("Expression is invalid.");
            }
        }
    }
}
