// Part 005 (Net.Sourceforge.Jeval): the jeval binding, through the JNI stand-in to its Java side.
using Net.Sourceforge.Jeval;
using Xunit;
using Sqrt = Net.Sourceforge.Jeval.Function.Math.Sqrt;
using ToLowerCase = Net.Sourceforge.Jeval.Function.String.ToLowerCase;

public class JevalTests
{
    // The expression rules are the Java side's (a stand-in here): the binding carries precedence and brackets.
    [Fact]
    public void Evaluate_GivesJevalResults()
    {
        // Results come back as strings with a decimal part. Multiplication binds first, so 2+3*4
        // gives 14.0.
        Assert.Equal("14.0", new Evaluator().Evaluate("2+3*4"));
        Assert.Equal("20.0", new Evaluator().Evaluate("(2+3)*4"));
    }

    [Fact]
    public void MathFunction_ThroughBindingClass()
    {
        var sqrt = new Sqrt();
        var result = sqrt.Execute(new Evaluator(), "16");
        Assert.Equal("sqrt", sqrt.Name);
        Assert.Equal("4.0", result.Result);
        // The test expects Type 0 for a numeric result and 1 for a string one.
        Assert.Equal(0, result.Type);
    }

    [Fact]
    public void StringFunction_ThroughBindingClass()
    {
        // The quotes mark a string literal and do not appear in the result.
        var result = new ToLowerCase().Execute(new Evaluator(), "'HeLLo'");
        Assert.Equal("hello", result.Result);
        Assert.Equal(1, result.Type);
    }

    [Fact]
    public void MalformedExpression_RaisesJavaException()
    {
        // ThrowsAny also accepts subclasses of Java.Lang.Exception.
        System.Exception e = Assert.ThrowsAny<Java.Lang.Exception>(() => new Evaluator().Evaluate("2+*3"));
        Assert.Equal("Expression is invalid.", e.Message);
    }
}
